/*
 * Selects one of three form field colour slots: background 0, border 1, text 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFieldColor
    {
        fcBackColor = 0,
        fcBorderColor = 1,
        fcTextColor = 2
    }
}
