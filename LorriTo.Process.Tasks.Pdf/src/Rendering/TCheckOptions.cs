/*
 * Holds check options as bit flags that are combined with OR.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TCheckOptions
    {
        /// <summary>
        /// 0x0FFF sets every bit from 0x0001 to 0x0800, so it covers coEmbedSubsets through
        /// coDeleteSignatures. It does not include coReplCCITTFaxWithFlate (0x00010000) or
        /// coNoFontEmbedding (0x10000000).
        /// </summary>
        coDefault = 0x0FFF,
        coEmbedSubsets = 0x0001,
        coDeleteTransferFuncs = 0x0002,
        coDeleteMultiMediaContents = 0x0004,
        coDeleteActionsAndScripts = 0x0008,
        coDeleteInvRenderingIntent = 0x0010,
        coFlattenFormFields = 0x0020,
        coReplaceV4ICCProfiles = 0x0040,
        coDeleteEmbeddedFiles = 0x0080,
        coDeleteOPIComments = 0x0100,
        coDeleteSignatures = 0x0200,
        coReplCCITTFaxWithFlate = 0x00010000,
        coNoFontEmbedding = 0x10000000
    }
}
