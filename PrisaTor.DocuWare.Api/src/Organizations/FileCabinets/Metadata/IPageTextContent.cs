namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    /// <summary>
    /// Text of a single page.
    /// </summary>
    public interface IPageTextContent
    {
        string Content { get; }
        // checks whether a page has a fulltext hit
        bool PageHasFullTextHit(string searchpattern, bool iscasesensitive = false);
    }
}
