/*
 * Holds bit flags. efpAnsiPath is 0, so only efpUnicodePath, efpEmbeddable and efpEditable can be
 * tested with AND.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TEnumFontProcFlags
    {
        efpAnsiPath = 0,
        efpUnicodePath = 1,
        efpEmbeddable = 2,
        efpEditable = 4
    }
}
