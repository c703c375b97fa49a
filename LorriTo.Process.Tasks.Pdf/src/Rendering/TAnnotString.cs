/*
 * Selects one of four annotation text properties, author to subject, numbered 0 to 3.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TAnnotString
    {
        asAuthor = 0,
        asContent = 1,
        asName = 2,
        asSubject = 3
    }
}
