/*
 * Defines a callback type that closes the current path with a given fill mode and returns int.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TClosePath(IntPtr Data, IntPtr Object, TPathFillMode Mode);
}
