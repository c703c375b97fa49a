/*
 * Lists four separator combinations numbered 0 to 3, each named by its two characters.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TDecSeparator
    {
        dsCommaDot = 0,
        dsNoneDot = 1,
        dsDotComma = 2,
        dsNoneComma = 3
    }
}
