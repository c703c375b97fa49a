/*
 * Gives paged access to a DocuWare document section by wrapping each page in an `IPage` and
 * caching the wrappers in a list keyed by `PageNum`. Every async method runs its work inside
 * `Task.Run`, and each synchronous method blocks on its async twin. Pages arrive in blocks: each
 * method reads the block `Section.Pages` holds now and calls `GetPagesFromNextBlockRelationAsync`
 * to fetch more. The first, numbered and next methods advance the 1-based `CurrentPage` and raise
 * `PropertyChanged` for it, while `GetAllPagesAsync` walks every block and rebuilds the cache.
 */
using DocuWare.Platform.ServerClient;
using DocuWare.RestClient;
using DocuWare.Services.Http;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Documents
{
    /// <summary>
    /// Page numbers passed in are 1-based, but `PageNum` on cached pages is 0-based, so lookups
    /// subtract one and `CurrentPage` is set to `PageNum + 1`.
    /// </summary>
    class pager : PrisaTor.Logging.TraceLogger, IPager,INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        Section Section { get; set; }
        IRestConnected Agent { get; set; }
        /// <summary>
        /// Cache of page wrappers, kept free of duplicates by checking `PageNum` before each add;
        /// only `GetAllPagesAsync` replaces the list as a whole.
        /// </summary>
        List<IPage> pages = new List<IPage>();

        /// <summary>
        /// Holds the 1-based number of the page returned last; 0 means no page has been returned
        /// yet, so `GetNextPageAsync` then looks for `PageNum` 0.
        /// </summary>
        int _curpage = 0;

        public pager(Section section, IRestConnected agent)
        {
            Section = section;
            this.Agent = agent;
            CurrentPage = 0;
        }

        /// <summary>
        /// A null section reports zero pages, which makes `GetPageAsync` clamp any request to 0.
        /// </summary>
        public int TotalPages { get=> this.Section == null ? 0 : this.Section.PageCount; }

        /// <summary>
        /// Every assignment raises the event, even when the value is unchanged; the assignment in
        /// the constructor runs before anyone can subscribe.
        /// </summary>
        public int CurrentPage { get => _curpage;private set {
                _curpage = value;
                if (PropertyChanged != null)
                {
                    // Each subscriber is invoked directly, one after another, so an exception in
                    // one handler stops the rest and surfaces in the paging call.
                    foreach(var del in PropertyChanged.GetInvocationList())
                    {
                        ((PropertyChangedEventHandler)del)(this,new  PropertyChangedEventArgs("CurrentPage"));
                    }
                }
                } }
        public IPage GetPage(int pagenumber)
        {
            // Blocks the caller until the async load finishes; running it through `Task.Run` keeps
            // the continuation off the caller's synchronization context.
            return Task.Run(async () => await GetPageAsync(pagenumber)).GetAwaiter().GetResult();
        }

        public async Task<IPage> GetPageAsync(int pagenumber)
        {
            try
            {
                return await Task.Run<IPage>(async () =>
                {
                    // Only the upper bound is clamped. A request of 0 or less looks for a negative
                    // `PageNum`, finds nothing, leaves the loop after one pass and returns null.
                    if (pagenumber > TotalPages) pagenumber = TotalPages;
                    
                    this.Information("Loading page from relation");
                    do
                    {
                        // The block Section.Pages holds now is cached before moving on.
                        foreach (Page p in this.Section.Pages.Page)
                        {
                            // The same `PageNum` can show up again when a block is reread, so only
                            // new page numbers are wrapped.
                            if (this.pages.Count(m => m.PageNum == p.PageNum) < 1)
                            {
                                this.pages.Add(new page(p, this.Agent));
                            }
                        }
                        // Whenever the cache is short of `PageCount`, the next block is fetched
                        // before the target is searched for, even if the target is already cached.
                        if (this.Section.Pages.Page.Count < 1 || this.pages.Count < this.Section.PageCount)
                        {
                            var result = await this.Section.Pages.GetPagesFromNextBlockRelationAsync();
                            if (result.IsSuccessStatusCode)
                            {
                                // Replacing the section's block means the next call follows the
                                // relation from this block onwards.
                                this.Section.Pages = result.Content;
                                foreach (Page p in this.Section.Pages.Page)
                                {
                                    if (this.pages.Count(m => m.PageNum == p.PageNum) < 1)
                                    {
                                        this.pages.Add(new page(p, this.Agent));
                                    }
                                }
                                // For example, a request for page 3 matches `PageNum` 2 and sets
                                // `CurrentPage` to 3.
                                var p2 = this.pages.FirstOrDefault(m => m.PageNum == pagenumber - 1);
                                if (p2 != null)
                                {
                                    this.CurrentPage = p2.PageNum + 1;
                                    return p2;
                                }
                            }
                            else
                            {
                                throw new ApiException("Unable to retrieve page. statuscode: [" + result.StatusCode.ToString() + "]");
                            }
                        }
                        else
                        {
                            var page = pages.FirstOrDefault(m => m.PageNum == pagenumber - 1);
                            if (page != null)
                            {
                                this.CurrentPage = page.PageNum + 1;
                                return page;
                            }
                        }
                    } while (this.pages.Count < pagenumber);
                    // Reached when the loop ends without a match, for example after every page is
                    // cached and the requested number is not among them.
                    return null;
                });
            }
            catch(AggregateException aex)
            {
                // Exceptions that come out of a task as an `AggregateException` are rethrown in
                // the form `UnWrap` returns.
                throw aex.UnWrap();
            }
            catch(Exception ex)
            {
                // This also catches the `ApiException` thrown above for a failed status, logs it
                // and wraps its message in a new `ApiException`.
                this.Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        public IPage GetFirstPage()
        {
            return Task.Run(async () => await GetFirstPageAsync()).GetAwaiter().GetResult();
        }

        public async Task<IPage> GetFirstPageAsync()
        {
            try
            {
                return await Task.Run<IPage>(async () =>
                {
                    this.Information("Loading first page from relation");
                    foreach (Page p in this.Section.Pages.Page)
                    {
                        if (this.pages.Count(m => m.PageNum == p.PageNum) < 1)
                        {
                            this.pages.Add(new page(p, this.Agent));
                        }
                    }
                    // Unlike `GetPageAsync`, there is a single pass with no loop: when the fetched
                    // block is added and `PageNum` 0 still isn't cached, null is returned.
                    if (Section.Pages.Page.Count<1 || pages.Count < Section.PageCount)
                    {
                        var result = await this.Section.Pages.GetPagesFromNextBlockRelationAsync();
                        if (result.IsSuccessStatusCode)
                        {
                            this.Section.Pages = result.Content;
                            foreach(Page p in this.Section.Pages.Page)
                            {
                                if(this.pages.Count(m => m.PageNum == p.PageNum)<1)
                                {
                                    this.pages.Add(new page(p, this.Agent));
                                }
                            }
                            IPage page= pages.FirstOrDefault(m => m.PageNum == 0);
                            if (page!= null)
                            {
                                this.CurrentPage =page.PageNum+ 1;
                                return page;
                            }
                        }
                        else
                        {
                            throw new ApiException("Unable to retrieve page. statuscode: [" + result.StatusCode.ToString() + "]");
                        }
                    }
                    else
                    {
                        IPage page = pages.FirstOrDefault(m => m.PageNum == 0);
                        if (page != null)
                        {
                            this.CurrentPage = page.PageNum + 1;
                            return page;
                        }
                    }
                    return null;
                });
            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (Exception ex)
            {
                this.Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        public IPage GetNextPage()
        {
            return Task.Run(async () => await GetNextPageAsync()).GetAwaiter().GetResult();
        }

        public async Task<IPage> GetNextPageAsync()
        {
            try
            {
                return await Task.Run<IPage>(async () =>
                {
                    // Once `CurrentPage` reaches `PageCount`, nothing is fetched and null is
                    // returned.
                    if(CurrentPage< Section.PageCount)
                    {
                        this.Information("Loading first page from relation");
                        // The current block is not added to the cache first here, so the next page
                        // is looked up only after the following block is fetched.
                        if (Section.Pages.Page.Count < 1 || pages.Count < Section.PageCount)
                        {
                            var result = await this.Section.Pages.GetPagesFromNextBlockRelationAsync();
                            if (result.IsSuccessStatusCode)
                            {
                                this.Section.Pages = result.Content;
                                foreach (Page p in this.Section.Pages.Page)
                                {
                                    if (this.pages.Count(m => m.PageNum == p.PageNum) < 1)
                                    {
                                        this.pages.Add(new page(p, this.Agent));
                                    }
                                }
                                // `CurrentPage` is 1-based and `PageNum` is 0-based, so
                                // `CurrentPage` equals the next page's `PageNum`. After the first
                                // page, `CurrentPage` is 1, `PageNum` 1 is returned and
                                // `CurrentPage` becomes 2.
                                var page = pages.FirstOrDefault(m => m.PageNum == this.CurrentPage);
                                if (page != null)
                                {
                                    this.CurrentPage = page.PageNum + 1;
                                    return page;
                                }
                            }
                            else
                            {
                                // The exception message on the result is preferred over the bare
                                // status code.
                                if (result.Exception != null)
                                {
                                    throw new ApiException(result.Exception.Message);
                                }
                                else
                                {
                                    throw new ApiException("Unable to retrieve page. statuscode: [" + result.StatusCode.ToString() + "]");
                                }
                            }
                        }
                        else
                        {
                            var page = pages.FirstOrDefault(m => m.PageNum == this.CurrentPage);
                            if (page != null)
                            {
                                this.CurrentPage = page.PageNum + 1;
                                return page;
                            }
                        }
                    }
                    return null;
                });
            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (Exception ex)
            {
                this.Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        public List<IPage> GetAllPages()
        {
            return Task.Run(async () => await GetAllPagesAsync()).GetAwaiter().GetResult();
        }

        public async Task<List<IPage>> GetAllPagesAsync()
        {
            return await Task.Run<List<IPage>>(async () =>
            {
                // Counts the pages merged into the section so far. Starting at 0 forces at least
                // one block fetch, even if the current block already holds pages.
                int page_count = 0;
                // When the cache is already full, or the section has no pages, the cached list is
                // returned without any request.
                if (Section.PageCount > 0 && pages.Count < Section.PageCount)
                {
                    var dwpages = this.Section.Pages;
                    try
                    {
                        // For example, with 25 pages and a first block of 10, two more blocks of
                        // 10 and 5 bring the merged count to 20, then 25, and the loop stops.
                        while (page_count < Section.PageCount)
                        {
                            var result = await dwpages.GetPagesFromNextBlockRelationAsync();
                            if (result.IsSuccessStatusCode)
                            {
                                dwpages = result.Content;
                                // `dwpages` follows the chain of blocks, while the section's own
                                // page list grows through the merge, so `Section.Pages` still
                                // points at the first block.
                                Section.Pages.Page = Section.Pages.Page.Union(dwpages.Page).ToList();
                                page_count = Section.Pages.Page.Count;
                            }
                            else if(result.Exception!=null)
                            {
                                throw new ApiException(result.Exception.Message);
                            }
                            else
                            {
                                throw new ApiException("Unable to retrieve page. statuscode: [" + result.StatusCode.ToString() + "]");
                            }
                        }
                        // The cache is rebuilt from the merged list, dropping wrappers made
                        // earlier, and `CurrentPage` is left unchanged.
                        pages = new List<IPage>();
                        foreach (Page p in Section.Pages.Page)
                        {
                            pages.Add(new page(p, this.Agent));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and not rethrown, so the caller gets the cache as it
                        // stood before the walk, possibly with fewer than `PageCount` pages.
                        this.Error(ex);
                    }
                }

                // The cache list itself is returned, not a copy, so changes the caller makes to it
                // show up in later calls.
                return pages;
            });
        }
    }
}
