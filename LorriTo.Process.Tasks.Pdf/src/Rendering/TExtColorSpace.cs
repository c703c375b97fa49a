/*
 * Lists colour space kinds numbered 0 to 11. esInitSpace at -1 lies outside that range, below
 * every real space.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TExtColorSpace
    {
        esDeviceRGB = 0,
        esDeviceCMYK = 1,
        esDeviceGray = 2,
        esCalGray = 3,
        esCalRGB = 4,
        esLab = 5,
        esICCBased = 6,
        esPattern = 7,
        esIndexed = 8,
        esSeparation = 9,
        esDeviceN = 10,
        esNChannel = 11,

        esInitSpace = -1
    }
}
