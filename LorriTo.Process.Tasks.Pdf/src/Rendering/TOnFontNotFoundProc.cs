/*
 * Defines a callback that receives a font pointer, a name, a style, a standard font index and an
 * int symbol value.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TOnFontNotFoundProc(IntPtr Data, IntPtr PDFFont, IntPtr FontName, int Style, int StdFontIndex, int IsSymbolFont);
}
