/*
 * Selects fonts by family name 0, PostScript name 1 or full name 2.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFontSelMode
    {
        smFamilyName = 0,
        smPostScriptName = 1,
        smFullName = 2
    }
}
