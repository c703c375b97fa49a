/*
 * Lists five 3D scale modes: an explicit value, or a fit by width, height, minimum or maximum.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum T3DScaleType
    {
        st3DValue = 0,
        st3DWidth = 1,
        st3DHeight = 2,
        st3DMin = 3,
        st3DMax = 4
    }
}
