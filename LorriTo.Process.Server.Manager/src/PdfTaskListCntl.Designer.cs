namespace LorriTo.Process.Server.Manager
{
    internal delegate void GenericDelegateHandler<T>(T e);
    internal delegate void LabelUpdateHandler(string text);
    internal delegate void PdfConfigurationHandler(LorriTo.Process.Tasks.Pdf.PdfTaskConfiguration e);
}
