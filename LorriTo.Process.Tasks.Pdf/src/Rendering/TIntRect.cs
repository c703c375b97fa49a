/*
 * Holds an integer rectangle given by two corner points, x1,y1 and x2,y2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal struct TIntRect
    {
        public int x1;
        public int y1;
        public int x2;
        public int y2;
    }
}
