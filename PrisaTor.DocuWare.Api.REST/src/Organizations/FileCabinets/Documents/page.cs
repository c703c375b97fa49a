/*
 * Wraps one server client page and reads its thumbnail or low quality image as a stream through
 * its relations, or reloads it from its self relation. Each synchronous method runs its async
 * counterpart on the thread pool and blocks until it finishes. The async methods check the HTTP
 * response themselves, log failures through the inherited trace logger and rethrow them as
 * ApiException. Reloading swaps in the page returned by the server and only then marks the wrapper
 * as loaded, so PageNum and later image calls read the fresh page.
 */
using io=System.IO;
using dspc=global::DocuWare.Platform.ServerClient;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using ds =global::DocuWare.Services;
using System.Drawing;
using PrisaTor.DocuWare.Api.customs;
using System.Threading.Tasks;
using System;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Documents
{
    class page : Logging.TraceLogger, IPage, ILoadable
    {
        /// <summary>
        /// The wrapped server page; while it is null, PageNum reports -1 and both image methods
        /// throw "Page not loaded".
        /// </summary>
        private dspc.Page Page;
        private IRestConnected Agent;

        public page(dspc.Page page,IRestConnected agent)
        {
            Page = page;
            Agent = agent;
        }

        /// <summary>
        /// Returns -1 when no page is wrapped, otherwise the number the server page carries.
        /// </summary>
        public int PageNum
        {
            get
            {
                if (Page == null) 
                    return -1;
                return Page.PageNum;
            }
        }

        /// <summary>
        /// Gets the thumbnail image of this page
        /// </summary>
        /// <returns>the thumbnail for this page</returns>
        /// <exception cref="ApiException"></exception>
        public Image GetThumbNail()
        {
            // GetAwaiter().GetResult() hands the caller the ApiException itself rather than an
            // AggregateException around it.
            return Task.Run(async () =>
            {
                return await GetThumbNailAsync();
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Gets the thumbnail image of this page
        /// </summary>
        /// <returns>the thumbnail for this page</returns>
        /// <exception cref="ApiException"></exception>
        public async Task<Image> GetThumbNailAsync()
        {
            try
            {
                return await Task.Run(async () =>
                {
                    if (Page != null)
                    {
                        ds.Http.DeserializedHttpResponse<io.Stream> response =
                            await Page.GetStreamFromThumbnailRelationAsync();
                        // On success the response stream becomes an Image; on failure the
                        // transport exception's message is preferred, and the status code's text
                        // is used when there is none.
                        if (response.IsSuccessStatusCode)
                        {
                            return Image.FromStream(response.Content);
                        }
                        else
                        {
                            if (response.Exception!=null)
                                throw new ApiException(response.Exception.Message);
                            throw new ApiException(response.StatusCode.ToString());
                        }
                    }
                    else
                        throw new ApiException("Page not loaded");
                });
            }
            catch (AggregateException aex)
            {
                // Awaiting a task rethrows its inner exception directly, so this branch sees only
                // an AggregateException that was itself thrown; it is unwrapped before logging and
                // rewrapping.
                Error(aex.UnWrap());
                throw new ApiException(aex.UnWrap().Message);
            }
            catch (Exception ex)
            {
                // ApiExceptions thrown inside the task also land here, so they are logged and
                // replaced by a new ApiException that keeps only their message.
                Error(ex);
                throw new ApiException(ex.Message);
            }

        }
        /// <summary>
        /// Gets the image of this page
        /// </summary>
        /// <param name="withannotations">should annotations be send as well? (default: true)</param>
        /// <returns>The image</returns>
        /// <exception cref="ApiException"></exception>
        public Image GetPageAsImage(bool withannotations = true)
        {
            // Blocks the same way as GetThumbNail, so failures reach the caller as ApiException.
            return Task.Run(async () => await GetPageAsImageAsync(withannotations)).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Gets the image of this page
        /// </summary>
        /// <param name="withannotations">should annotations be send as well? (default: true)</param>
        /// <returns>The image</returns>
        /// <exception cref="ApiException"></exception>
        public async Task<Image> GetPageAsImageAsync(bool withannotations = true)
        {
            try
            {
                return await Task.Run(async () =>
                {
                    if (Page != null)
                    {
                        // The flag chooses which relation to read, with or without annotations,
                        // and both go through the same success and failure handling.
                        ds.Http.DeserializedHttpResponse<io.Stream> response = 
                            withannotations ? await Page.GetStreamFromLowQualityImageWithAnnotationRelationAsync() :
                            await Page.GetStreamFromLowQualityImageRelationAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            return Image.FromStream(response.Content);
                        }
                        else
                        {
                            if (response.Exception != null)
                                throw new ApiException(response.Exception.Message);
                            throw new ApiException(response.StatusCode.ToString());
                        }
                    }
                    else
                        throw new ApiException("Page not loaded");
                });
            }
            catch (AggregateException aex)
            {
                Error(aex.UnWrap());
                throw new ApiException(aex.UnWrap().Message);
            }
            catch (Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }
        /// <summary>
        /// returns the loaded status of this page
        /// </summary>
        public bool IsLoaded { get; private set; }
        /// <summary>
        /// load this sub page from its self relation
        /// </summary>
        /// <exception cref="ApiException"></exception>
        public void LoadSelf()
        {
            // Wait() wraps any failure in an AggregateException, unlike the other blocking
            // methods, which pass the ApiException through as is.
            Task.Run(async () =>
            {
                await LoadSelfAsync();
            }).Wait();
        }
        /// <summary>
        /// load this sub page from its self relation
        /// </summary>
        /// <exception cref="ApiException"></exception>
        public async Task LoadSelfAsync()
        {
            try
            {
                await Task.Run(async () =>
                {
                    Information("Loading page from self relation");
                    // Page is not checked for null here, so an unloaded wrapper fails at this call
                    // and ends as an ApiException in the general catch.
                    ds.Http.DeserializedHttpResponse<dspc.Page> result = 
                        await Page.GetPageFromSelfRelationAsync();
                    if (result.IsSuccessStatusCode)
                    {
                        // The reloaded page replaces the wrapped one, so later calls use the data
                        // the server returned.
                        Page = result.Content;
                    }
                    else
                    {
                        if (result.Exception != null)
                            throw new ApiException(result.Exception.Message);
                        throw new ApiException("Unable to retrieve page. statuscode: [" + result.StatusCode.ToString() + "]");
                    }

                    // Reached only after a successful reload; any failure throws first and leaves
                    // IsLoaded unchanged.
                    IsLoaded = true;
                });
            }
            catch (AggregateException aex)
            {
                
                // The unwrapped exception is rethrown without logging or wrapping, unlike the
                // image methods.
                throw aex.UnWrap();
            }
            catch (Exception ex)
            {
                // Covers both the transport and status code failures thrown above, logging each
                // before wrapping its message in a new ApiException.
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }
    }
}
