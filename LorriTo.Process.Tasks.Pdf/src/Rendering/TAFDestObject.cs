/*
 * Lists six target object kinds numbered 0 to 5, in alphabetical order from annotation to
 * template.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TAFDestObject
    {
        adAnnotation = 0,
        adCatalog = 1,
        adField = 2,
        adImage = 3,
        adPage = 4,
        adTemplate = 5
    }
}
