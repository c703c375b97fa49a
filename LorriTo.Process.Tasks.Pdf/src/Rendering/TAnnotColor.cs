/*
 * Selects one of three annotation colour slots: background 0, border 1, text 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TAnnotColor
    {
        acBackColor = 0,
        acBorderColor = 1,
        acTextColor = 2
    }
}
