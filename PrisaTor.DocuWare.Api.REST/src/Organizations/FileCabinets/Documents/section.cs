/*
 * Wraps one DocuWare platform section behind ISection, exposing its metadata, its page list and
 * its raw content bytes. The constructor stores the section and the REST agent and builds a pager
 * from them. LoadSelf or LoadSelfAsync refetches the section through its self relation and
 * replaces both the section and the pager, so a pager read before a reload still refers to the old
 * section. Content is downloaded and uploaded synchronously through the agent's HttpClient at the
 * section's content link, and failures are rethrown as ApiException.
 */
using DocuWare.Platform.ServerClient;
using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.Logging;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Documents
{
    internal class section : TraceLogger, ISection, ILoadable
    {
        private Section Section { get; set; }
        public section(Section section, IRestConnected agent)
        {
            this.Section = section;
            this.Agent = agent;
            Pages = new pager(Section, Agent);
        }
        private IRestConnected Agent;

        /// <summary>
        /// When no section is held, each metadata property returns a fixed default: MinValue for
        /// the date, a generic binary content type, -1 for the size and empty strings for the text
        /// values.
        /// </summary>
        public System.DateTime ContentModified => Section == null ? DateTime.MinValue : Section.ContentModified;

        public string ContentType => Section == null ? "application/octet-stream" : Section.ContentType;

        public long FileSize => Section == null ? -1L : Section.FileSize;

        public string Id => Section == null ? "" : Section.Id;

        public string OriginalFileName => Section == null ? "" : Section.OriginalFileName;

        public IPager Pages { get; private set; }

        /// <summary>
        /// Gets raw data for this section
        /// </summary>
        public byte[] GetRawSectionData()
        {
            try
            {
                // This blocks on the asynchronous GET, and only status 200 is accepted, so any
                // other success code is still treated as a failure.
                var response = this.Agent.ServiceConnection.HttpClient.GetAsync(Section.GetContentLink()).GetAwaiter().GetResult();
                if (response.StatusCode != HttpStatusCode.OK)
                    throw new ApiException("Failed to request section - [" + Section.GetContentLink() + " - " + response.StatusCode.ToString());
                // The buffer is sized from the response content itself, not from the cached
                // section details.
                byte[] data;
                using (Stream content = response.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                using (MemoryStream buffer = new MemoryStream())
                {
                    // Copies the whole stream until it ends.
                    content.CopyTo(buffer);
                    data = buffer.ToArray();
                }
                return data;
            }
            catch (Exception e)
            {
                // Everything thrown in the try is wrapped again here, including the ApiException
                // for a non-OK status, so callers get an outer ApiException whose inner exception
                // holds the cause.
                throw new ApiException("Failed to request document section\n" + Section.GetContentLink(), e);
            }
        }

        /// <summary>
        /// Updates the raw data for this section
        /// </summary>
        public void UpdateRawSectionData(byte[] updatedcontents)
        {
            try
            {
                // The memory stream reads from the caller's array and stays open until the POST
                // has completed inside this using block.
                using (MemoryStream ms = new MemoryStream(updatedcontents))
                {
                    StreamContent content = new StreamContent(ms);
                    // The upload is labelled with the section's stored content type, not with a
                    // type detected from the new bytes.
                    content.Headers.ContentType = new MediaTypeHeaderValue(Section.ContentType);
                    var response = this.Agent.ServiceConnection.HttpClient.PostAsync(Section.GetContentLink(), content).GetAwaiter().GetResult();
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new ApiException("Failed to update section - [" + Section.GetContentLink() + " - " + response.StatusCode.ToString() + "]");
                }

            }
            catch (Exception e)
            {
                throw new ApiException("Failed to update document section\n" + Section.GetContentLink(), e);
            }
        }

        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Runs the async load on a thread-pool task and blocks until it finishes; because Wait is
        /// used, a failure reaches the caller wrapped in an AggregateException.
        /// </summary>
        public void LoadSelf()
        {

            Task.Run(async () =>
            {
                await LoadSelfAsync();
            }).Wait();


        }
        public async System.Threading.Tasks.Task LoadSelfAsync()
        {
            try
            {
                await Task.Run(async () =>
                {
                    this.Information($"Loading section from self relation");
                    var response = await Section.GetSectionFromSelfRelationAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        // The pager is rebuilt from the freshly loaded section so that Pages stays
                        // in step with it.
                        this.Section = response.Content;
                        this.Pages = new pager(Section, this.Agent);
                    }
                    else
                    {
                        // The client's exception message is used when there is one; otherwise the
                        // status code is reported.
                        if (response.Exception != null)
                            throw new ApiException(response.Exception.Message);
                        else
                            throw new ApiException($"Unable to retrieve section. statuscode: [{response.StatusCode.ToString()}]");
                    }
                    // This is reached only after a successful fetch, because a failed status
                    // throws first.
                    this.IsLoaded = true;
                });
            }
            catch (AggregateException e)
            {
                // An AggregateException is passed to UnWrap and rethrown without being logged.
                throw e.UnWrap();
            }
            catch (Exception e)
            {
                // Any other exception is logged through Error and then replaced by an ApiException
                // that keeps only the message, not the original exception.
                Error(e);
                throw new ApiException(e.Message);
            }
        }
    }
}
