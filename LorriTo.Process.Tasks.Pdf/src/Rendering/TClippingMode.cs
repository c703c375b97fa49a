/*
 * Lists two clipping fill rules: even-odd at 0 and nonzero winding at 1.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TClippingMode
    {
        cmEvenOdd = 0,
        cmWinding = 1
    }
}
