/*
 * Defines a callback that receives an ICC profile kind and an int colour space, and returns int.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TOnReplaceICCProfile(IntPtr Data, TICCProfileType Type, int ColorSpace);
}
