/*
 * Lists seven ways to place a button caption relative to its image, numbered 0 to 6, starting with
 * caption only.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TBtnCaptionPos
    {
        bcpCaptionOnly = 0,
        bcpImageOnly = 1,
        bcpCaptionBelow = 2,
        bcpCaptionAbove = 3,
        bcpCaptionRight = 4,
        bcpCaptionLeft = 5,
        bcpCaptionOver = 6
    }
}
