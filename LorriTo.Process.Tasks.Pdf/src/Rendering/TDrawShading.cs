/*
 * Defines a callback type that draws a shading, given its TShadingType and a raw shading pointer.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TDrawShading(IntPtr Data, IntPtr Object, TShadingType Type, IntPtr Shading);
}
