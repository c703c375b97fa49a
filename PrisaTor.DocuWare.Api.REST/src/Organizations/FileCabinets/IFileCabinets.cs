/*
 * Adapts DocuWare client types for upload and paging. fileinfowrapper presents an already open
 * Stream as upload information and reads its length once. selectlist holds the first page of a
 * select-list result and exposes its non-blank values. GetNext/GetNextAsync follows the
 * next-relation link, first from that first page and afterwards from the most recently fetched
 * page. A null result means there is no further page, while errors are logged and produce an empty
 * list.
 */
using DocuWare.Services.Http.Client;
using PrisaTor.DocuWare.Api.Organizations;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets
{
    internal class fileinfowrapper : IFileUploadInfo
    {
        private Stream _filestream;
        public fileinfowrapper(Stream Contents)
        {
            _filestream = Contents;
            // Length is read only at construction, so the stream must support Length.
            Length = _filestream.Length;
        }
        public string ContentType { get; set; }
        public string Name { get; set; }
        public long Length { get; private set; }
        public DateTime LastWriteTimeUtc { get; set; }

        public Stream CreateStream()
        {
            // Returns the same stream instance on every call, so a second read continues from the
            // current position.
            return _filestream;
        }

        public void DisposeStream()
        {
            try
            {
                _filestream?.Close();
                _filestream?.Dispose();
            }
            catch { }
        }
    }
    internal class selectlist : PrisaTor.Logging.TraceLogger, ISelectList
    {
        /// <summary>
        /// First page as passed to the constructor; it can be null.
        /// </summary>
        global::DocuWare.Platform.ServerClient.SelectListResult dwselectlist;
        /// <summary>
        /// Last page fetched by GetNextAsync, null until the first fetch succeeds; once it is set,
        /// paging follows its link and no longer the first page's.
        /// </summary>
        global::DocuWare.Platform.ServerClient.SelectListResult dwcurrent;
        IRestConnected Agent;
        public selectlist(global::DocuWare.Platform.ServerClient.SelectListResult result, IRestConnected agent)
        {
            dwselectlist = result;
            Agent = agent;

            // Whitespace and null entries are dropped, e.g. ["A"," ",null,"B"] becomes ["A","B"];
            // a null result gives an empty list.
            Value = dwselectlist != null ? dwselectlist.Value.Where(s => !string.IsNullOrWhiteSpace(s)).ToList() : new string[0].ToList();
        }
        public System.Collections.Generic.List<string> Value { get; private set; }

        public System.Collections.Generic.List<string> GetNext()
        {
            // Blocks the caller until the asynchronous fetch completes.
            return Task.Run(async () => { return await GetNextAsync(); }).GetAwaiter().GetResult();
        }
        public async Task<System.Collections.Generic.List<string>> GetNextAsync()
        {
            try
            {
                return await Task.Run(async () =>
                {
                    if (dwcurrent != null)
                    {
                        if (!string.IsNullOrWhiteSpace(dwcurrent.NextRelationLink))
                        {
                            Information($"GetNextAsync() - Posting for next resultblock...{dwcurrent.NextRelationLink}");
                            var next = await dwcurrent.GetSelectListResultFromNextRelationAsync();
                            // A non-success status throws ApiException, which the catch below
                            // logs, so the caller gets an empty list instead.
                            if (next.IsSuccessStatusCode)
                            {
                                var result = next.Content;
                                if (result != null)
                                {
                                    dwcurrent = result;
                                    return (dwcurrent.Value.Where(s => !string.IsNullOrWhiteSpace(s)).ToList());
                                }
                            }
                            else
                                throw new ApiException($"Unable to retrieve selective select list. statuscode: [{next.StatusCode}]");
                        }
                    }
                    else if (dwselectlist != null && !string.IsNullOrWhiteSpace(dwselectlist.NextRelationLink))
                    {
                        Information($"GetNextAsync() - Posting for next resultblock...{dwselectlist.NextRelationLink}");
                        var next = await dwselectlist.GetSelectListResultFromNextRelationAsync();
                        if (next.IsSuccessStatusCode)
                        {
                            var result = next.Content;
                            if (result != null)
                            {
                                dwcurrent = result;
                                return (dwcurrent.Value.Where(s => !string.IsNullOrWhiteSpace(s)).ToList());
                            }
                        }
                        else
                            throw new ApiException($"Unable to retrieve selective select list. statuscode: [{next.StatusCode}]");
                    }
                    // Reached when no next link exists or a successful response carried no
                    // content.
                    return null;
                });
            }
            catch (AggregateException ag)
            {
                // The AggregateException is unwrapped so that the inner exception is logged.
                Error(ag.UnWrap(), false, false);
            }
            catch (Exception ex)
            {
                Error(ex, false, false);
            }
            // Reached only after an error, so an empty list means failure and null means no
            // further page.
            return new System.Collections.Generic.List<string>();
        }
    }
}
