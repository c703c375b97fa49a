/*
 * Defines a callback that receives an image record by reference, so it can change the record, and
 * returns int.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal delegate int TInsertImage(IntPtr Data, ref TPDFImage Image);
}
