/*
 * Defines a curve callback that takes both control points and the end point x3,y3 as doubles.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TBezierTo3(IntPtr Data, IntPtr Object, double x1, double y1, double x2, double y2, double x3, double y3);
}
