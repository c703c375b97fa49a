/*
 * Lists three 3D instance states numbered 0 to 2, with zero as the application default.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum T3DInstanceType
    {
        it3D_AppDefault = 0,
        it3D_Instantiated = 1,
        it3D_Live = 2
    }
}
