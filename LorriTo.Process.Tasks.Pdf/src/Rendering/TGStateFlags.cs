/*
 * Holds option bits 0x01 to 0x40, combined with OR. gfCompatible is zero, which means none of them
 * is set.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TGStateFlags
    {
        gfCompatible = 0x00,
        gfRestorePageCoords = 0x01,
        gfRealTopDownCoords = 0x02,
        gfNativeBlackWhite = 0x04,
        gfUseImageColorSpace = 0x08,
        gfIgnoreICCProfiles = 0x10,
        gfAnsiStringIsUTF8 = 0x20,
        gfRealPassThrough = 0x40
    }
}
