/*
 * Holds cache init bits: default 0, plus options to ignore the open action or the page layout.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TInitCacheFlags
    {
        icfDefault = 0x00,
        icfIgnoreOpenAction = 0x01,
        icfIgnorePageLayout = 0x02
    }
}
