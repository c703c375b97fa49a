/*
 * Lists seven object kinds numbered 0 to 6, from action to page link.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TObjType
    {
        otAction = 0,
        otAnnotation = 1,
        otBookmark = 2,
        otCatalog = 3,
        otField = 4,
        otPage = 5,
        otPageLink = 6
    }
}
