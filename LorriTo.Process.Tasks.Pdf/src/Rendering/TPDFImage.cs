using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    /// <summary>
    /// An image as the engine hands it over: its bitmap in engine memory and its size.
    /// </summary>
    internal struct TPDFImage
    {
        public IntPtr Buffer;
        public int BufSize;
        public int Width;
        public int Height;
        public int BitsPerPixel;
    }
}
