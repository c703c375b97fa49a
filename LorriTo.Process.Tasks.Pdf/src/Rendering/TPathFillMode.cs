namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    /// <summary>
    /// How a path is painted: stroked, filled (nonzero or even-odd rule), both, or closed only.
    /// </summary>
    internal enum TPathFillMode
    {
        fmFillNoClose = -1,
        fmStroke = 0,
        fmFill = 1,
        fmFillStroke = 2,
        fmFillEvOdd = 3,
        fmFillStrokeEvOdd = 4,
        fmFillEvOddStroke = 5,
        fmClose = 6,
        fmNoFill = 7
    }
}
