/*
 * Defines a callback type that clips with the current path, given an int EvenOdd value and a fill
 * mode.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TClipPath(IntPtr Data, IntPtr Object, int EvenOdd, TPathFillMode Mode);
}
