/*
 * Defines a path callback that receives a new start point as doubles and returns int.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TMoveTo(IntPtr Data, IntPtr Object, double x, double y);
}
