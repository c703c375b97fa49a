/*
 * Lists five highlight modes numbered 0 to 4, with hmNone at zero.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum THighlightMode
    {
        hmNone = 0,
        hmInvert = 1,
        hmOutline = 2,
        hmPush = 3,
        hmPushUpd = 4
    }
}
