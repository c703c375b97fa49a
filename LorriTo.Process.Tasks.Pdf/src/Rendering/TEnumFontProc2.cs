/*
 * Defines a callback that receives one font's pointer, its TFontType and names, and int embedded
 * and form-font values.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TEnumFontProc2(IntPtr Data, IntPtr PDFFont, TFontType Type, IntPtr BaseFont, IntPtr FontName, int Embedded, int IsFormFont, uint Flags);
}
