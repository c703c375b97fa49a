/*
 * Collects per-document batch update outcomes along with a success count.
 */
using System.Collections.Generic;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata
{
    public interface IBatchUpdateResults
    {
        List<IBatchUpdateResultItem> Results { get; }

        int SuccessCount { get; }
    }
}
