/*
 * Holds barcode settings. ECC, Version, the code word column and row counts, and the sizes are
 * floats, while Resolution is an int.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal struct TPDFBarcode
    {
        public string Caption;
        public float ECC;
        public float Height;
        public float nCodeWordCol;
        public float nCodeWordRow;
        public int Resolution;
        public string Symbology;
        public float Version;
        public float Width;
        public float XSymHeight;
        public float XSymWidth;
    }
}
