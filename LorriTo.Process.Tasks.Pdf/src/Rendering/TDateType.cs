/*
 * Lists two document date kinds: the creation date at 0 and dtModeDate at 1.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TDateType
    {
        dtCreationDate = 0,
        dtModeDate = 1
    }
}
