/*
 * Lists four negative number display styles numbered 0 to 3, in black or red.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TNegativeStyle
    {
        nsMinusBlack = 0,
        nsRed = 1,
        nsParensBlack = 2,
        nsParensRed = 3
    }
}
