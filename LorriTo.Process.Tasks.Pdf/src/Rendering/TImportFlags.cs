/*
 * Holds import options as bits in a uint, combined with OR. Single bits select what is imported,
 * and ifImportAll and ifAllAnnots are precomputed unions.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TImportFlags : uint
    {
        /// <summary>
        /// 0x0FFFFFFE sets bits 1 to 27. It therefore leaves out ifNoContent (bit 0) and the high
        /// options ifPrepareForPDFA, ifEnumFonts, ifAllPageObjects and ifImportAsPage.
        /// </summary>
        ifImportAll = 0x0FFFFFFE,

        /// <summary>
        /// ifContentOnly is zero, so AND cannot detect it. It is simply the absence of the other
        /// bits.
        /// </summary>
        ifContentOnly = 0x00000000,
        ifNoContent = 0x00000001,
        ifImportAsPage = 0x80000000,

        ifCatalogAction = 0x00000002,

        ifPageActions = 0x00000004,

        ifBookmarks = 0x00000008,

        ifArticles = 0x00000010,

        ifPageLabels = 0x00000020,

        ifThumbs = 0x00000040,

        ifTranspGroups = 0x00000080,

        ifSeparationInfo = 0x00000100,
        ifBoxColorInfo = 0x00000200,

        ifStructureTree = 0x00000400,

        ifTransition = 0x00000800,

        ifSearchIndex = 0x00001000,

        ifJavaScript = 0x00002000,
        ifJSActions = 0x00004000,

        ifDocInfo = 0x00008000,

        ifEmbeddedFiles = 0x00200000,
        ifFileCollections = 0x00400000,

        /// <summary>
        /// This union refers to members declared below it, which C# allows. Its value is
        /// 0x009F0000, so it does not include ifEmbeddedFiles (0x00200000) or ifFileCollections
        /// (0x00400000).
        /// </summary>
        ifAllAnnots = ifFreeText | ifTextAnnot | ifLink | ifStamp | if3DAnnot | ifOtherAnnots,
        ifFreeText = 0x00010000,
        ifTextAnnot = 0x00020000,
        ifLink = 0x00040000,
        ifStamp = 0x00080000,
        if3DAnnot = 0x00100000,
        ifOtherAnnots = 0x00800000,

        ifFormFields = 0x01000000,

        ifPrepareForPDFA = 0x10000000,
        ifEnumFonts = 0x20000000,

        ifAllPageObjects = 0x40000000
    }
}
