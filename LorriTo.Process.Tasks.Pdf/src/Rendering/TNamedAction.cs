/*
 * Lists sixteen viewer actions numbered 0 to 15. The four page moves come first, and naUserDefined
 * sits last at 15. These values do not match T3DNamedAction, where naFirst is 1 and not 0.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TNamedAction
    {
        naFirstPage = 0,
        naLastPage = 1,
        naNextPage = 2,
        naPrevPage = 3,
        naGoBack = 4,
        naOpenDlg = 5,
        naPrintDlg = 6,
        naGeneralInfo = 7,
        naFontsInfo = 8,
        naSaveAs = 9,
        naSecurityInfo = 10,
        naFitPage = 11,
        naFullScreen = 12,
        naDeletePages = 13,
        naQuit = 14,
        naUserDefined = 15
    }
}
