/*
 * Lists three column width adjustments: unique width 0, adjust left 1, adjust right 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TColumnAdjust
    {
        coaUniqueWidth = 0,
        coaAdjLeft = 1,
        coaAdjRight = 2
    }
}
