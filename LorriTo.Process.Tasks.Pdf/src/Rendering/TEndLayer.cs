/*
 * Defines a void callback type with the same parameters as TBeginLayer.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate void TEndLayer(IntPtr Data, IntPtr IOCG, int InVisible);
}
