/*
 * Defines an error callback that receives a code, a message pointer and an int type, and returns
 * int.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TErrorProc(IntPtr Data, int ErrCode, IntPtr ErrMessage, int ErrType);
}
