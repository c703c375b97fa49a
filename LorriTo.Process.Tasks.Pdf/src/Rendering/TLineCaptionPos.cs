/*
 * Lists the line caption position: inline 0 or top 1.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TLineCaptionPos
    {
        cpInline = 0,
        cpTop = 1
    }
}
