/*
 * Defines a void callback type that receives only the opaque data pointer, like TEndPattern.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate void TEndTemplate(IntPtr Data);
}
