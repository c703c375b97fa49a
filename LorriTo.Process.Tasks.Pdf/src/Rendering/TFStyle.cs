/*
 * Packs a font style into one int: flag bits 0 to 4, a width code from bit 8, and a weight from
 * bit 20.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFStyle
    {
        fsNone = 0,
        fsItalic = 1 << 0,
        fsUnderlined = 1 << 2,
        fsStriked = 1 << 3,
        fsVerticalMode = 1 << 4,

        /// <summary>
        /// Widths are codes 1 to 9 shifted left by 8. For example, fsNormal is 5 &lt;&lt; 8 =
        /// 0x500, and these codes stay below bit 12.
        /// </summary>
        fsUltraCondensed = 1 << 8,
        fsExtraCondensed = 2 << 8,
        fsCondensed = 3 << 8,
        fsSemiCondensed = 4 << 8,
        fsNormal = 5 << 8,
        fsSemiExpanded = 6 << 8,
        fsExpanded = 7 << 8,
        fsExtraExpanded = 8 << 8,
        fsUltraExpanded = 9 << 8,

        /// <summary>
        /// Weights are the numeric weight shifted left by 20. For example, fsBold is 700 &lt;&lt;
        /// 20, and 1000 &lt;&lt; 20 = 1048576000 still fits in an int.
        /// </summary>
        fsThin = 100 << 20,
        fsExtraLight = 200 << 20,
        fsLight = 300 << 20,
        fsRegular = 400 << 20,
        fsMedium = 500 << 20,
        fsDemiBold = 600 << 20,
        fsBold = 700 << 20,
        fsExtraBold = 800 << 20,
        fsBlack = 900 << 20,
        fsUltraBlack = 1000 << 20
    }
}
