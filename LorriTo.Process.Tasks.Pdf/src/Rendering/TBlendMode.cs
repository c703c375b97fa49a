/*
 * Lists blend modes numbered 0 to 16. bmNotSet is the zero value and bmNormal is 1. The other
 * fifteen follow alphabetically from bmColor to bmSoftLight.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TBlendMode
    {
        bmNotSet = 0,
        bmNormal = 1,
        bmColor = 2,
        bmColorBurn = 3,
        bmColorDodge = 4,
        bmDarken = 5,
        bmDifference = 6,
        bmExclusion = 7,
        bmHardLight = 8,
        bmHue = 9,
        bmLighten = 10,
        bmLuminosity = 11,
        bmMultiply = 12,
        bmOverlay = 13,
        bmSaturation = 14,
        bmScreen = 15,
        bmSoftLight = 16
    }
}
