/*
 * Lists four view modes: civNotSet at zero, then details, tile and hidden.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TColView
    {
        civNotSet = 0,
        civDetails = 1,
        civTile = 2,
        civHidden = 3
    }
}
