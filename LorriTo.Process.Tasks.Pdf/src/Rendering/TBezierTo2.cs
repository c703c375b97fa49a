/*
 * Defines a curve callback that takes x2,y2 and the end point x3,y3, with no first control point.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TBezierTo2(IntPtr Data, IntPtr Object, double x2, double y2, double x3, double y3);
}
