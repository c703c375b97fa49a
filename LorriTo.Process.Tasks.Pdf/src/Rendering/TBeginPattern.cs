/*
 * Defines a callback type that starts a pattern. BBox is passed by reference, while the matrix and
 * both steps are raw pointers.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TBeginPattern(IntPtr Data, int Fill, int Handle, TPatternType Type, ref TPDFRect BBox, IntPtr Matrix, IntPtr XStep, IntPtr YStep);
}
