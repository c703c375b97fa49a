/*
 * Lists twelve named 3D lighting schemes numbered 0 to 11. lsNotSet takes the next value, 12,
 * after the last real scheme.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum T3DLightingSheme
    {
        lsArtwork = 0,
        lsBlue = 1,
        lsCAD = 2,
        lsCube = 3,
        lsDay = 4,
        lsHard = 5,
        lsHeadlamp = 6,
        lsNight = 7,
        lsNoLights = 8,
        lsPrimary = 9,
        lsRed = 10,
        lsWhite = 11,
        lsNotSet = 12
    }
}
