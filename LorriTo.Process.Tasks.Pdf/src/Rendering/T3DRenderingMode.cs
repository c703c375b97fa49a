/*
 * Lists fifteen 3D rendering modes numbered 0 to 14, mostly in alphabetical order. rmNotSet
 * follows at 15, after the last real mode, so it is not a valid mode itself.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum T3DRenderingMode
    {
        rmBoundingBox = 0,
        rmHiddenWireframe = 1,
        rmIllustration = 2,
        rmShadedIllustration = 3,
        rmShadedVertices = 4,
        rmShadedWireframe = 5,
        rmSolid = 6,
        rmSolidOutline = 7,
        rmSolidWireframe = 8,
        rmTransparent = 9,
        rmTranspBBox = 10,
        rmTranspBBoxOutline = 11,
        rmTranspWireframe = 12,
        rmVertices = 13,
        rmWireframe = 14,
        rmNotSet = 15
    }
}
