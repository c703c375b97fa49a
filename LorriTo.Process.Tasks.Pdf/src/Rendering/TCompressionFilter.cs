/*
 * Lists eight compression filters numbered 0 to 7, including BW variants of LZW and Flate.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TCompressionFilter
    {
        cfFlate = 0,
        cfJPEG = 1,
        cfCCITT3 = 2,
        cfCCITT4 = 3,
        cfLZW = 4,
        cfLZWBW = 5,
        cfFlateBW = 6,
        cfJP2K = 7
    }
}
