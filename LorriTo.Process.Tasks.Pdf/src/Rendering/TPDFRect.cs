namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    /// <summary>
    /// Fields run in the order left, bottom, right, top.
    /// </summary>
    internal struct TPDFRect
    {
        public double Left;
        public double Bottom;
        public double Right;
        public double Top;
    }
}
