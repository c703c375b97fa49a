/*
 * Defines a callback like TEnumFontProc, with a base type, TEnumFontProcFlags and a file path
 * pointer added.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TEnumFontProcEx(IntPtr Data, IntPtr FamilyName, IntPtr PostScriptName, int Style, TFontBaseType BaseType, TEnumFontProcFlags Embeddable, IntPtr FilePath);
}
