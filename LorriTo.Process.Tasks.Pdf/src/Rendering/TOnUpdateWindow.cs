/*
 * Defines a callback that receives an integer area rectangle by reference and returns int.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TOnUpdateWindow(IntPtr Data, ref TIntRect Area);
}
