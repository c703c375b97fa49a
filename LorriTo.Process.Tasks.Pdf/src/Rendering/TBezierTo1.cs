/*
 * Defines a curve callback that takes x1,y1 and the end point x3,y3, with no second control point.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TBezierTo1(IntPtr Data, IntPtr Object, double x1, double y1, double x3, double y3);
}
