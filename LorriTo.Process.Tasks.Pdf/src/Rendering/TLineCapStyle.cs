/*
 * Lists line cap styles: butt 0, round 1, square 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TLineCapStyle
    {
        csButtCap = 0,
        csRoundCap = 1,
        csSquareCap = 2
    }
}
