/*
 * Lists six embedded file locations: child, external and parent, each either plain or through an
 * annotation.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TEmbFileLocation
    {
        eflChild = 0,
        eflChildAnnot = 1,
        eflExternal = 2,
        eflExternalAnnot = 3,
        eflParent = 4,
        eflParentAnnot = 5
    }
}
