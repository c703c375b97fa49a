/*
 * Defines a callback type that receives a context, a layer pointer and an int InVisible value, and
 * returns int.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TBeginLayer(IntPtr Data, IntPtr IOCG, int InVisible);
}
