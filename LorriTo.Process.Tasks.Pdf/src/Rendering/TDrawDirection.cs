/*
 * Lists the drawing direction: counter-clockwise 0 or clockwise 1.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TDrawDirection
    {
        ddCounterClockwise = 0,
        ddClockwise = 1
    }
}
