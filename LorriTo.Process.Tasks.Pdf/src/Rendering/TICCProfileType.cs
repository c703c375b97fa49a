/*
 * Lists four ICC profile kinds: gray, RGB, CMYK and Lab.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TICCProfileType
    {
        ictGray = 0,
        ictRGB = 1,
        ictCMYK = 2,
        ictLab = 3
    }
}
