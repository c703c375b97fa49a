/*
 * Lists font file subtypes 0 to 4. ffsNoSubtype jumps to 9, so 5 to 8 are unassigned.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal enum TFontFileSubtype
    {
        ffsType1C = 0,
        ffsCIDFontType0C = 1,
        ffsOpenType = 2,
        ffsOpenTypeC = 3,
        ffsCIDFontType2 = 4,
        ffsNoSubtype = 9
    }
}
