/*
 * Lists bookmark text styles: normal 0, italic 1, bold 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TBmkStyle
    {
        bmsNormal = 0,
        bmsItalic = 1,
        bmsBold = 2
    }
}
