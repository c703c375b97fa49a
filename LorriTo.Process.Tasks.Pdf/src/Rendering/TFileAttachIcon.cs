/*
 * Lists four file attachment icons: graph, paper clip, push pin and tag.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFileAttachIcon
    {
        faiGraph = 0,
        faiPaperClip = 1,
        faiPushPin = 2,
        faiTag = 3
    }
}
