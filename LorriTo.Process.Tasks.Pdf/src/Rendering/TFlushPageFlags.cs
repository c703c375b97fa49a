/*
 * Holds page flush options: default 0, images only 1, exclude last page 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFlushPageFlags
    {
        fpfDefault = 0,
        fpfImagesOnly = 1,
        fpfExclLastPage = 2
    }
}
