/*
 * Lists check box states: zero means unknown, 1 checked, 2 unchecked.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TCheckBoxState
    {
        cbUnknown = 0,
        cbChecked = 1,
        cbUnChecked = 2
    }
}
