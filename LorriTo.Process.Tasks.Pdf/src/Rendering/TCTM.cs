/*
 * Holds six doubles, a, b, c, d, x and y, that form a 2D affine matrix, with x and y as the
 * translation.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal struct TCTM
    {
        public double a;
        public double b;
        public double c;
        public double d;
        public double x;
        public double y;
    }
}
