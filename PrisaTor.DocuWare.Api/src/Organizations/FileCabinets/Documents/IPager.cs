/*
 * Declares page navigation over a set of pages: total and current page number, and fetching a page
 * by number, the first, the next or all pages, each in sync and async form.
 */
using PrisaTor.DocuWare.Api.customs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents
{
    public interface IPager
    {
        int TotalPages { get; }

        int CurrentPage { get; }

        IPage GetPage(int pagenumber);

        Task<IPage> GetPageAsync(int pagenumber);

        IPage GetFirstPage();

        Task<IPage> GetFirstPageAsync();

        IPage GetNextPage();

        Task<IPage> GetNextPageAsync();

        List<IPage> GetAllPages();

        Task<List<IPage>> GetAllPagesAsync();
    }
}
