/*
 * Lists nineteen action kinds numbered 0 to 18. The first sixteen run alphabetically from atGoTo
 * to atURI, and atGoTo3DView, atGoToE and atRichMediaExec follow at 16 to 18.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TActionType
    {
        atGoTo = 0,
        atGoToR = 1,
        atHide = 2,
        atImportData = 3,
        atJavaScript = 4,
        atLaunch = 5,
        atMovie = 6,
        atNamed = 7,
        atRendition = 8,
        atReset = 9,
        atSetOCGState = 10,
        atSound = 11,
        atSubmit = 12,
        atThread = 13,
        atTransition = 14,
        atURI = 15,
        atGoTo3DView = 16,
        atGoToE = 17,
        atRichMediaExec = 18
    }
}
