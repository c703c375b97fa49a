/*
 * Holds the values for one bookmark: its title and look, its open state, an int Parent link, and a
 * page destination given by page number, rectangle and destination type.
 */
namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    internal struct TBookmark
    {
        public uint Color;
        public int DestPage;
        public TPDFRect DestPos;
        public TDestType DestType;
        public bool Open;
        public int Parent;
        public TBmkStyle Style;
        public string Title;
    }
}
