/*
 * Holds option bits in a uint, combined with OR. mfDefault is zero, which means no option is set.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TMetaFlags : uint
    {
        mfDefault = 0x0000,
        mfDebug = 0x0001,
        mfShowBounds = 0x0002,

        mfNoTextScaling = 0x0004,

        mfClipView = 0x0008,

        mfUseRclBounds = 0x0010,

        /// <summary>
        /// The value 0x0020 is not skipped here, because mfUseSpacingArray holds it near the end of
        /// the list.
        /// </summary>
        mfNoClippingRgn = 0x0040,

        mfNoFontEmbedding = 0x0080,

        mfNoImages = 0x0100,

        mfNoStdPatterns = 0x0200,

        mfNoBmpPatterns = 0x0400,

        mfNoText = 0x0800,

        mfUseUnicode = 0x1000,

        /// <summary>
        /// The value 0x2000 likewise belongs to mfIntersectClipRect, which is declared last.
        /// </summary>
        mfUseTextScaling = 0x4000,

        mfNoUnicode = 0x8000,

        mfFullScale = 0x10000,

        mfUseRclFrame = 0x20000,

        mfDefBkModeTransp = 0x40000,

        mfApplyBidiAlgo = 0x80000,

        mfGDIFontSelection = 0x100000,

        mfRclFrameEx = 0x200000,

        mfNoTextClipping = 0x400000,

        mfSrcCopy_Only = 0x800000,

        mfClipRclBounds = 0x1000000,

        mfDisableRasterEMF = 0x2000000,

        mfNoBBoxCheck = 0x4000000,

        mfIgnoreEmbFonts = 0x8000000,

        /// <summary>
        /// These last two fill gaps in the ascending sequence. Check a new bit against the whole
        /// list, not just the highest entry (0x8000000).
        /// </summary>
        mfUseSpacingArray = 0x00000020,

        mfIntersectClipRect = 0x00002000,
    }
}
