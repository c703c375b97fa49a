/*
 * Defines a path callback that receives the end point of a straight segment as doubles.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TLineTo(IntPtr Data, IntPtr Object, double x, double y);
}
