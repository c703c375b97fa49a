/*
 * Lists four compression levels: none 0, default 1, fastest 2, maximum 3.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TCompressionLevel
    {
        clNone = 0,
        clDefault = 1,
        clFastest = 2,
        clMax = 3
    }
}
