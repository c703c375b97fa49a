/*
 * Holds flattening options as bits 1 and 2, with affNone as zero.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TAnnotFlattenFlags
    {
        affNone = 0,
        affUseViewState = 1,
        affMarkupAnnots = 2
    }
}
