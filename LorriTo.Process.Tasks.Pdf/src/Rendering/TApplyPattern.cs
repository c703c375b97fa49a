/*
 * Defines a callback type that receives an opaque context, an object, a pattern kind and a pattern
 * pointer, and returns int.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TApplyPattern(IntPtr Data, IntPtr Object, TPatternType Type, IntPtr Pattern);
}
