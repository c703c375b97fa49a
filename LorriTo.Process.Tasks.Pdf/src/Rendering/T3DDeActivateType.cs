/*
 * Lists four 3D deactivation triggers numbered 0 to 3, with zero as the application default.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum T3DDeActivateType
    {
        dt3D_AppDefault = 0,
        dt3D_PageClosed = 1,
        dt3D_PageInvisible = 2,
        dt3D_Explicit = 3
    }
}
