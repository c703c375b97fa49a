/*
 * Lists image formats numbered 0 to 5, with value 3 held by ifmReserved.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TImageFormat
    {
        ifmTIFF = 0,
        ifmJPEG = 1,
        ifmPNG = 2,
        ifmReserved = 3,
        ifmBMP = 4,
        ifmJPC = 5
    }
}
