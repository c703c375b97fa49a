/*
 * Lists two hash kinds: detached 0 and SHA-1 1.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum THashType
    {
        htDetached = 0,
        htSHA1 = 1
    }
}
