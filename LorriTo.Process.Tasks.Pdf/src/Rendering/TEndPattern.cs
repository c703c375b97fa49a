/*
 * Defines a void callback type that receives only the opaque data pointer.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate void TEndPattern(IntPtr Data);
}
