/*
 * Lists duplex printing modes: dpmNone at zero, then simplex and two flip edges.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TDuplexMode
    {
        dpmNone = 0,
        dpmSimplex = 1,
        dpmFlipShortEdge = 2,
        dpmFlipLongEdge = 3
    }
}
