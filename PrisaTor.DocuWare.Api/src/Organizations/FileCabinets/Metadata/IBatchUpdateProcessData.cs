/*
 * Batch update settings: an error-break flag, batch size, index fields to write and store dialog
 * id.
 */
using System.Collections.Generic;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    public interface IBatchUpdateProcessData
    {
        bool BreakOnError { get; set; }
        int BatchSize { get; set; }
        List<IIndexField> Fields { get; set; }
        string StoreDialogId { get; set; }
    }
}
