/*
 * Lists line join styles: miter 0, round 1, bevel 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TLineJoinStyle
    {
        jsMiterJoin = 0,
        jsRoundJoin = 1,
        jsBevelJoin = 2
    }
}
