/*
 * Lists seven annotation icon names numbered 0 to 6, in alphabetical order.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TAnnotIcon
    {
        aiComment = 0,
        aiHelp = 1,
        aiInsert = 2,
        aiKey = 3,
        aiNewParagraph = 4,
        aiNote = 5,
        aiParagraph = 6
    }
}
