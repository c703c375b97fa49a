using System.Collections.Generic;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    /// <summary>
    /// Full text of a document split into sections and pages.
    /// </summary>
    public interface IDocumentTextContent
    {
        List<ISectionTextContent> Sections { get; }

        // checks whether a document has a fulltext hit
        bool DocumentHasFullTextHit(string searchpattern, bool iscasesensitive = false);

        string FullTextContents { get; }
    }
}
