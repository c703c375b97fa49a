/*
 * Lists five font base types, with fbtDisabled last at 4.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFontBaseType
    {
        fbtTrueType = 0,
        fbtType1 = 1,
        fbtOpenType = 2,
        fbtStdFont = 3,
        fbtDisabled = 4
    }
}
