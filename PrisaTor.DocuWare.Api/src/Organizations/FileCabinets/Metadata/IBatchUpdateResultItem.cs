/*
 * One batch update outcome: the document and an error message.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    public interface IBatchUpdateResultItem
    {
        IDocument Document { get; }

        string ErrorMessage { get; }
    }
}
