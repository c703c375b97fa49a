/*
 * Lists the coordinate origin: bottom left 0 or top left 1.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TOrigin
    {
        orDownLeft = 0,
        orTopLeft = 1
    }
}
