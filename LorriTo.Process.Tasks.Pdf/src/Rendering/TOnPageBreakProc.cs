/*
 * Defines a callback that receives the last x and y position as doubles and an int PageBreak
 * value.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TOnPageBreakProc(IntPtr Data, double LastPosX, double LastPosY, int PageBreak);
}
