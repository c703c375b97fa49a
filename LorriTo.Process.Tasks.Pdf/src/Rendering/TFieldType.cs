/*
 * Lists eight form field kinds numbered 0 to 7, ending with ftGroup.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFieldType
    {
        ftButton = 0,
        ftCheckBox = 1,
        ftRadioBtn = 2,
        ftComboBox = 3,
        ftListBox = 4,
        ftText = 5,
        ftSignature = 6,
        ftGroup = 7
    }
}
