/*
 * Holds a settable list of integer document ids for a batch update.
 */
using System.Collections.Generic;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    public interface IBatchUpdateDocumentSource
    {
        List<int> Id { get; set; }
    }
}
