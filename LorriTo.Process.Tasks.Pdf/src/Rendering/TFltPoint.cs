/*
 * Holds a point with single-precision x and y coordinates.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal struct TFltPoint
    {
        public float x;
        public float y;
    }
}
