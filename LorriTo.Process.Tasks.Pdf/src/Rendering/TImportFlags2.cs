/*
 * Holds a second set of import option bits, 0x01 to 0x10, combined with OR.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TImportFlags2 : uint
    {
        if2MergeLayers = 0x01,
        if2Normalize = 0x02,
        if2UseProxy = 0x04,
        if2NoMetadata = 0x08,
        if2DuplicateCheck = 0x10
    }
}
