/*
 * Holds a process colour space pointer, an array of colorant names, separation pointers and a
 * mixing hints pointer.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal struct TDeviceNAttributes
    {
        public IntPtr IProcessColorSpace;
        public string[] ProcessColorants;
        public IntPtr[] Separations;
        public IntPtr IMixingHints;
    }
}
