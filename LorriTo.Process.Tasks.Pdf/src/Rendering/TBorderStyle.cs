/*
 * Lists five border styles numbered 0 to 4, with solid as zero.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TBorderStyle
    {
        bsSolid = 0,
        bsBevelled = 1,
        bsInset = 2,
        bsUnderline = 3,
        bsDashed = 4
    }
}
