/*
 * Holds a rectangle as four floats in left, bottom, right, top order.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal struct TFltRect
    {
        public float Left;
        public float Bottom;
        public float Right;
        public float Top;
    }
}
