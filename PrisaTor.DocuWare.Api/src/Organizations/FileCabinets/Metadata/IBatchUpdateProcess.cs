/*
 * Pairs the document source of a batch update with its settings.
 */
namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    public interface IBatchUpdateProcess
    {
        IBatchUpdateDocumentSource Source { get; set; }
        IBatchUpdateProcessData Data { get; set; }
    }
}
