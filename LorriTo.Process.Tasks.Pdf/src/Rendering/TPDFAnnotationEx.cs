/*
 * Holds an extended annotation record whose leading members match TPDFAnnotation in order, except
 * that BorderWidth is a float, not a double. Copying a TPDFAnnotation into it therefore needs an
 * explicit cast for that field. After those members come destination, state, popup, markup and
 * line-geometry data.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal struct TPDFAnnotationEx
    {
        public TAnnotType Type;
        public bool Deleted;
        public TPDFRect BBox;
        public float BorderWidth;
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
        public int DestPage;
        public TPDFRect DestPos;
        public TDestType DestType;
        public string DestFile;
        /// <summary>
        /// Icon is a plain int, not a TAnnotIcon or TFileAttachIcon.
        /// </summary>
        public int Icon;
        public string StampName;
        /// <summary>
        /// AnnotFlags is a uint rather than TAnnotFlags, so enum values need a cast when they are
        /// stored here.
        /// </summary>
        public uint AnnotFlags;
        /// <summary>
        /// Both dates are held as strings, not as DateTime values.
        /// </summary>
        public string CreateDate;
        public string ModDate;
        public bool Grouped;
        public bool Open;
        public int Parent;
        public int PopUp;
        public string State;
        public string StateModel;
        public int EmbeddedFile;

        public string Subtype;
        public int PageIndex;
        public bool MarkupAnnot;

        public float Opacity;
        /// <summary>
        /// QuadPoints, DashPattern and Vertices are float arrays, and they are null in a
        /// default-initialised struct until someone assigns them.
        /// </summary>
        public float[] QuadPoints;

        public float[] DashPattern;

        public string Intent;
        /// <summary>
        /// LE1 and LE2 each hold a TLineEndStyle. leNone is zero, so it is what a default struct
        /// carries.
        /// </summary>
        public TLineEndStyle LE1;
        public TLineEndStyle LE2;

        public float[] Vertices;
        public bool Caption;
        public float CaptionOffsetX;
        public float CaptionOffsetY;
        public TLineCaptionPos CaptionPos;
        public float LeaderLineLen;
        public float LeaderLineExtend;
        public float LeaderLineOffset;
    }
}
