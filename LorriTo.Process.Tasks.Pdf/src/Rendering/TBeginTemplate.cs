/*
 * Defines a callback type that starts a template, with its handle, BBox by reference and a raw
 * matrix pointer.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TBeginTemplate(IntPtr Data, IntPtr Object, int Handle, ref TPDFRect BBox, IntPtr Matrix);
}
