/*
 * Lists two 3D projection kinds: orthographic is 0 and perspective is 1.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum T3DProjType
    {
        pt3DOrthographic = 0,
        pt3DPerspective = 1
    }
}
