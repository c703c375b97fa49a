/*
 * Lists five object kinds numbered 0 to 4 that metadata applies to.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TMetadataObj
    {
        mdoCatalog = 0,
        mdoFont = 1,
        mdoImage = 2,
        mdoPage = 3,
        mdoTemplate = 4
    }
}
