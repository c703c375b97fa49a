/*
 * Holds a flat record of one annotation's kind, box, border, colours, texts, page and handle. The
 * colours are uint values and BorderWidth is a double.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal struct TPDFAnnotation
    {
        public TAnnotType Type;
        public bool Deleted;
        public TPDFRect BBox;
        public double BorderWidth;
        public uint BorderColor;
        public TBorderStyle BorderStyle;
        public uint BackColor;
        public int Handle;
        public string Author;
        public string Content;
        public string Name;
        public string Subject;
        public int PageNum;
        public THighlightMode HighlightMode;
    }
}
