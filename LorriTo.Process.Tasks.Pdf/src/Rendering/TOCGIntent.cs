/*
 * Lists intent values 2, 4, 8 and 16. Each is a separate bit, and none is zero.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TOCGIntent
    {
        oiDesign = 2,
        oiView = 4,
        oiAll = 8,
        oiEmpty = 16
    }
}
