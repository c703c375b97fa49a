/*
 * Defines a font enumeration callback that receives the family and PostScript names as pointers
 * and an int style.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TEnumFontProc(IntPtr Data, IntPtr FamilyName, IntPtr PostScriptName, int Style);
}
