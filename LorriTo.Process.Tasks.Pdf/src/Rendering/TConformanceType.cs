/*
 * Lists two conformance targets: PDF/A-1b 2005 at 0 and normalize at 1.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TConformanceType
    {
        ctPDFA_1b_2005 = 0,
        ctNormalize = 1
    }
}
