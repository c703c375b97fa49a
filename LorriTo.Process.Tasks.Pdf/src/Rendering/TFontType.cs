/*
 * Lists five font types numbered 0 to 4, from ftMMType1 to ftType3.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFontType
    {
        ftMMType1 = 0,
        ftTrueType = 1,
        ftType0 = 2,
        ftType1 = 3,
        ftType3 = 4
    }
}
