/*
 * Lists three button appearance states: up 0, down 1, rollover 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TButtonState
    {
        bsUp = 0,
        bsDown = 1,
        bsRollOver = 2
    }
}
