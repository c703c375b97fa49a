/*
 * Lists four object kinds numbered 0 to 3: annotation, field, image and template.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TOCObject
    {
        ooAnnotation = 0,
        ooField = 1,
        ooImage = 2,
        ooTemplate = 3
    }
}
