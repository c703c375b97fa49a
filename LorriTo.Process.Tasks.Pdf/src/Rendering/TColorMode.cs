/*
 * Selects which colour to set: fill 0, stroke 1, or both 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TColorMode
    {
        cmFill = 0,
        cmStroke = 1,
        cmFillStroke = 2
    }
}
