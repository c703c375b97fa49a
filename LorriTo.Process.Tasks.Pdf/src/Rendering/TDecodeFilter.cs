/*
 * Lists stream decode filters numbered 0 to 9. dfNone at zero means no filter, and the nine PDF
 * filter names follow alphabetically.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TDecodeFilter
    {
        dfNone = 0,
        dfASCII85Decode = 1,
        dfASCIIHexDecode = 2,
        dfCCITTFaxDecode = 3,
        dfDCTDecode = 4,
        dfFlateDecode = 5,
        dfJBIG2Decode = 6,
        dfJPXDecode = 7,
        dfLZWDecode = 8,
        dfRunLengthDecode = 9
    }
}
