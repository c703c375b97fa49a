/*
 * Defines a void callback that receives a progress kind and the maximum count for that progress.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate void TInitProgressProc(IntPtr Data, TProgType ProgType, int MaxCount);
}
