namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    /// <summary>
    /// Members carry explicit numbers, so reordering them never changes a value.
    /// </summary>
    internal enum TPatternType
    {
        ptColored = 0,
        ptUnColored = 1,
        ptShadingPattern = 2
    }
}
