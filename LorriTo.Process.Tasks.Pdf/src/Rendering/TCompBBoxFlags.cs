/*
 * Holds option bits. cbfParseAllImages is 0x02 | 0x04 | 0x08 = 0x0E, the three image bits, and
 * does not include cbfIgnoreWhiteAreas (0x01).
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TCompBBoxFlags : uint
    {
        cbfNone = 0x00,
        cbfIgnoreWhiteAreas = 0x01,
        cbfParse1BitImages = 0x02,
        cbfParseGrayImages = 0x04,
        cbfParseColorImages = 0x08,
        cbfParseAllImages = cbfParse1BitImages | cbfParseGrayImages | cbfParseColorImages
    }
}
