namespace LorriTo.Process.Tasks.Pdf.Rendering
{
    /// <summary>
    /// The operation a progress callback reports on.
    /// </summary>
    internal enum TProgType
    {
        ptImportPage = 0,
        ptWritePage = 1,
        ptPrintPage = 2,
        ptConvertPage = 3
    }
}
