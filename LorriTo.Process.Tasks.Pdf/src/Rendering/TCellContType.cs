/*
 * Lists four cell content kinds, text, image, table and template, numbered 0 to 3.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TCellContType
    {
        cctText = 0,
        cctImage = 1,
        cctTable = 2,
        cctTemplate = 3
    }
}
