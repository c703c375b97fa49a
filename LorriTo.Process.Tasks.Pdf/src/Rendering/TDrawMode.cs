/*
 * Lists path painting modes 0 to 7. dmNone at -1 lies outside that range, below every real mode.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TDrawMode
    {
        dmNormal = 0,
        dmStroke = 1,
        dmFillStroke = 2,
        dmInvisible = 3,
        dmFillClip = 4,
        dmStrokeClip = 5,
        dmFillStrokeClip = 6,
        dmClipping = 7,

        dmNone = -1
    }
}
