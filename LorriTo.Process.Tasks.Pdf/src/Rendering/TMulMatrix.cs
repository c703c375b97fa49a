/*
 * Defines a void callback that receives a TCTM by reference, along with context and object
 * pointers.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate void TMulMatrix(IntPtr Data, IntPtr Object, ref TCTM Matrix);
}
