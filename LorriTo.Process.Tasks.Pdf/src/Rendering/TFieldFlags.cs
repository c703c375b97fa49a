/*
 * Holds form field flags as single bits of a uint, combined with OR.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFieldFlags : uint
    {
        ffReadOnly = 1 << 0,
        ffRequired = 1 << 1,
        ffNoExport = 1 << 2,
        ffInvisible = 1 << 3,
        ffHidden = 1 << 4,
        ffPrint = 1 << 5,
        ffNoZoom = 1 << 6,
        ffNoRotate = 1 << 7,
        ffNoView = 1 << 8,
        /// <summary>
        /// No members use bits 9 to 11, so the list jumps from 1 &lt;&lt; 8 to 1 &lt;&lt; 12. Bits
        /// 15 to 17 are also unassigned.
        /// </summary>
        ffMultiline = 1 << 12,
        ffPassword = 1 << 13,
        ffNoToggleToOff = 1 << 14,
        /// <summary>
        /// These two use bits 25 and 26, above ffComb at bit 24, even though they are declared
        /// before ffEdit.
        /// </summary>
        ffRadioIsUnion = 1 << 25,
        ffCommitOnSelCh = 1 << 26,
        ffEdit = 1 << 18,
        ffSorted = 1 << 19,
        ffFileSelect = 1 << 20,
        ffMultiSelect = 1 << 21,
        ffDoNotSpellCheck = 1 << 22,
        ffDoNotScroll = 1 << 23,
        ffComb = 1 << 24
    }
}
