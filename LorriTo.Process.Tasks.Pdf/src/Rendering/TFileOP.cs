/*
 * Lists two file operations: open is 0 and print is 1.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFileOP
    {
        foOpen = 0,
        foPrint = 1
    }
}
