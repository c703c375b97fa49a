/*
 * Holds colour conversion bits. ccfBW_To_Gray is 0, so it cannot be tested with AND.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TColorConvFlags : uint
    {
        ccfBW_To_Gray = 0x00,
        ccfRGB_To_Gray = 0x01,
        ccfToGrayAdjust = 0x02
    }
}
