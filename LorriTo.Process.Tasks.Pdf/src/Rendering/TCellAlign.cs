/*
 * Horizontal and vertical alignments share values: coLeft equals coTop (0), coRight equals
 * coBottom (1), and coCenter is 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TCellAlign
    {
        coLeft = 0,
        coTop = 0,
        coRight = 1,
        coBottom = 1,
        coCenter = 2
    }
}
