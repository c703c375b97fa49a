using System.Collections.Generic;
namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    /// <summary>
    /// Text of a section, with its pages in Pages.
    /// </summary>
    public interface ISectionTextContent
    {
        // checks whether a section has a fulltext hit
        bool SectionHasFullTextHit(string searchpattern, bool iscasesensitive = false);
        List<IPageTextContent> Pages { get; }
    }
}
