/*
 * Wraps a DocuWare Platform server-client Document, together with the cabinet it came from and a
 * REST connection holder. Through the library's own document interface it exposes the document's
 * metadata, index fields, sections, thumbnail, locking, loading, deletion and file downloads. Each
 * read-only property returns a fixed default when no server document is held. The network
 * operations run the server-client calls inside Task.Run, then log failures and rethrow them as
 * ApiException. Several operations first check whether the held document carries the relation link
 * they need; if it does not, they replace it with a full copy fetched through its self relation,
 * so the Document field can change between calls. The synchronous methods block on their async
 * counterparts.
 */
namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Documents
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading.Tasks;
    using global::DocuWare.Platform.ServerClient;
    using global::DocuWare.Services.Http.Client;
    using PrisaTor.DocuWare.Api.customs;
    using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
    using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
    using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
    using PrisaTor.DocuWare.Api.REST.Converters;
    using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata;
    using PrisaTor.Logging;

    /// <summary>
    /// Serves both as the document abstraction and as an ILoadable whose IsLoaded flag is raised
    /// only by a successful self-relation load. The constructor stores the server document exactly
    /// as given, so a new instance may lack relation links until one of the methods refreshes it.
    /// </summary>
    internal class document : TraceLogger, PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument, ILoadable
    {
        /// <summary>
        /// Cabinet the document belongs to. The Fields property reads its field definitions to pick
        /// the value type of each index entry, so it must be set whenever Document is set and has
        /// fields.
        /// </summary>
        private PrisaTor.DocuWare.Api.Organizations.FileCabinets.ICabinet Cabinet;

        /// <summary>
        /// Connection holder handed to every section wrapper; GetFileDownload also reads its HTTP
        /// client timeout for logging.
        /// </summary>
        internal IRestConnected Agent;

        /// <summary>
        /// Underlying server document. It may be null, which every property checks. LoadSelfAsync
        /// replaces it wholesale, and so do the link-refresh steps in DeleteSelfAsync and in both
        /// download methods.
        /// </summary>
        internal global::DocuWare.Platform.ServerClient.Document Document;

        /// <summary>
        /// Initializes a new instance of the <see cref="document"/> class.
        /// </summary>
        /// <param name="dwdoc">The dwdoc.</param>
        /// <param name="owner">The owner.</param>
        /// <param name="agent">The agent.</param>
        public document(global::DocuWare.Platform.ServerClient.Document dwdoc, PrisaTor.DocuWare.Api.Organizations.FileCabinets.ICabinet owner, IRestConnected agent)
        {
            this.Document = dwdoc;
            this.Agent = agent;
            this.Cabinet = owner;
        }

        internal PrisaTor.DocuWare.Api.Organizations.FileCabinets.ICabinet FileCabinet => this.Cabinet;

        public int Id
        {
            // Returns -1 when no server document is held. The download methods pad this same id to
            // eight digits to build file names.
            get { return this.Document == null ? -1 : this.Document.Id; }
        }

        public bool IsDbRecord
        {
            // Returns false, not an exception, when no document is held.
            get { return this.Document == null ? false : this.Document.Flags.IsDBRecord; }
        }

        public string ContentType
        {
            // Falls back to the generic binary media type when no document is held.
            get { return this.Document == null ? "application/octet-stream" : this.Document.ContentType; }
        }

        public DateTime CreatedAt
        {
            // DateTime.MinValue is returned both when no document is held and when the server left
            // CreatedAt unset, as reported by CreatedAtSpecified.
            get { return (this.Document == null) || !this.Document.CreatedAtSpecified ? DateTime.MinValue : this.Document.CreatedAt; }
        }

        /// <summary>
        /// Builds a new list on every read, so changes to the returned list do not reach the held
        /// document. Without a document the list is empty.
        /// </summary>
        public List<IIndexField> Fields
        {
            get
            {
                if (this.Document != null)
                {
                    List<IIndexField> ret = new List<IIndexField>();
                    foreach (var field in this.Document.Fields)
                    {
                        // Matches each server field to the cabinet definition with the same
                        // DbName. When a match is found, the field's ItemElementName is rewritten
                        // in place from that definition's type and precision, so the indexfield
                        // wrapper reads Item as the right kind of value. Fields the cabinet does
                        // not define keep whatever ItemElementName they already had.
                        var fld = this.Cabinet.Fields.FirstOrDefault(m => m.DbName == field.FieldName);
                        if (fld != null)
                        {
                            field.ItemElementName = EnumConverter.GetDWItemChoiceTypeForFieldType(fld.FieldType, fld.Precision);
                        }

                        ret.Add(new indexfield(field));
                    }

                    return ret;
                }

                return new List<IIndexField>();
            }
        }

        /// <param name="dbfieldname">The dbfieldname.</param>
        /// <returns>The <see cref="IIndexField"/>.</returns>
        /// <exception cref="System.IndexOutOfRangeException">Field not found.</exception>
        public IIndexField this[string dbfieldname]
        {
            // Looks the field up by database name on the held document and wraps it in a new
            // indexfield. A missing field raises IndexOutOfRangeException and a missing document
            // raises NullReferenceException, so callers can tell the two cases apart.
            get
            {
                if (this.Document != null)
                {
                    var dwfield = this.Document[dbfieldname];
                    if (dwfield != null)
                    {
                        return new indexfield(dwfield);
                    }

                    throw new IndexOutOfRangeException("Field not found");
                }

                throw new NullReferenceException("Document is not loaded");
            }

            // Copies only value.Value into the server field's Item. IsNull and ItemElementName
            // keep their old values and nothing is sent to the server, so UpdateIndexFields must
            // still be called to persist the change. With no document held, the assignment has no
            // effect and raises nothing.
            set
            {
                if (this.Document != null)
                {
                    var dwfield = this.Document[dbfieldname];
                    if (dwfield != null)
                    {
                        dwfield.Item = value.Value;
                    }
                    else
                    {
                        throw new IndexOutOfRangeException("Field was not found");
                    }
                }
            }
        }

        public long FileSize
        {
            // Returns 0 when no document is held.
            get { return this.Document == null ? 0 : this.Document.FileSize; }
        }

        public DateTime LastModified
        {
            // Follows the same rule as CreatedAt: DateTime.MinValue when there is no document or
            // LastModifiedSpecified is false.
            get { return (this.Document == null) || !this.Document.LastModifiedSpecified ? DateTime.MinValue : this.Document.LastModified; }
        }

        public List<ISection> Sections
        {
            get
            {
                // Builds a fresh list of section wrappers on every read, and each wrapper receives
                // Agent so it can make its own server calls. The list is empty when no document is
                // held.
                List<ISection> ret = new List<ISection>();
                if (this.Document != null)
                {
                    foreach (var sec in this.Document.Sections)
                    {
                        ret.Add(new section(sec, this.Agent));
                    }
                }

                return ret;
            }
        }

        public string Title
        {
            // Returns an empty title when no document is held.
            get { return this.Document == null ? "" : this.Document.Title; }
        }

        public int TotalPages
        {
            // Returns 0 when no document is held.
            get { return this.Document == null ? 0 : this.Document.TotalPages; }
        }

        /// <returns>The <see cref="Image"/>.</returns>
        public Image GetThumbNail()
        {
            // Blocks on GetThumbNailAsync on a pool thread. GetAwaiter().GetResult() rethrows the
            // ApiException itself, not an AggregateException.
            return Task.Run(async () =>
            {
                return await GetThumbNailAsync();
            }).GetAwaiter().GetResult();
        }

        /// <returns>The <see cref="Task"/>.</returns>
        public async Task<Image> GetThumbNailAsync()
        {
            // Uses the error pattern shared by the other async methods here. An AggregateException
            // leaves through UnWrap. Any other failure, including an ApiException thrown inside,
            // is logged and replaced by a new ApiException that keeps only the message.
            try
            {
                return await Task.Run(async () =>
                {
                    this.Information("Loading document thumbnail...");
                    // Needs a held document. A null Document fails here and, by the pattern above,
                    // comes out as ApiException.
                    var thumb = await this.Document.GetStreamFromThumbnailRelationAsync();
                    if (thumb.IsSuccessStatusCode)
                    {
                        // The response content stream goes to Image.FromStream and is not disposed
                        // here. GDI+ needs that stream to stay open for as long as the image is
                        // used.
                        return Image.FromStream(thumb.Content);
                    }

                    // A failed response carries either a captured exception, whose message is
                    // passed on, or only a status code, which is put into the message.
                    if (thumb.Exception != null)
                    {
                        throw new ApiException(thumb.Exception.Message);
                    }

                    throw new ApiException("Unable to retrieve document thumbnail. statuscode: [" + thumb.StatusCode.ToString() + "]");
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

        public void UpdateIndexFields(List<IIndexField> fieldstoupdate)
        {
            // Wait() surfaces any failure wrapped in an AggregateException, unlike GetThumbNail,
            // which rethrows it directly.
            Task.Run(async () =>
            {
                await UpdateIndexFieldsAsync(fieldstoupdate);
            }).Wait();
        }

        public async Task UpdateIndexFieldsAsync(List<IIndexField> fieldstoupdate)
        {
            try
            {
                await Task.Run(async () =>
                {
                    this.Information("Updating document index data...");
                    // Builds a fresh request body that holds only the fields passed in, so other
                    // index values are not part of the PUT. An empty list sends an empty field
                    // set. A null list fails at the loop and comes out as ApiException.
                    var indexdata = new DocumentIndexFields()
                    {
                        Field = new List<DocumentIndexField>()
                    };
                    foreach (var field in fieldstoupdate)
                    {
                        // Matches by database name against the held document's fields. A matched
                        // field is edited in place, so the held document shows the new values even
                        // if the PUT below fails.
                        var fld = this.Document.Fields.FirstOrDefault(m => m.FieldName == field.DbName);

                        if (fld != null)    // If field in the document's index data
                        {
                            fld.Item = field.Value;
                            fld.IsNull = field.IsNull;
                            // A field flagged as null always goes out with a null Item, whatever
                            // Value held.
                            if (fld.IsNull)
                            {
                                fld.Item = null;
                            }

                            // Precision 0 is passed because the only type information used is the
                            // caller's FieldType; unlike the Fields property, this path does not
                            // consult the cabinet definition.
                            fld.ItemElementName = EnumConverter.GetDWItemChoiceTypeForFieldType(field.FieldType, 0);
                            indexdata.Field.Add(fld);
                        }
                        else
                        {
                            // This field is not available in the current index data
                            // we will create a new one for it...
                            this.Information("Field not available in current index data... creating new field for update");
                            // The new entry is added only to the request body, not to the held
                            // document's field list.
                            var _field = new DocumentIndexField()
                            {
                                FieldName = field.DbName
                            };

                            _field.Item = field.Value;
                            _field.IsNull = field.IsNull;
                            fld = _field;
                            if (fld.IsNull)
                            {
                                fld.Item = null;
                            }

                            fld.ItemElementName = EnumConverter.GetDWItemChoiceTypeForFieldType(field.FieldType, 0);
                            indexdata.Field.Add(fld);
                        }
                    }

                    // Only IsSuccessStatusCode decides success; an exception the response captured
                    // is consulted only when building the error message.
                    var response = await this.Document.PutToFieldsRelationForDocumentIndexFieldsAsync(indexdata);
                    if (!response.IsSuccessStatusCode)
                    {
                        // If the update fails, remove the lock relation anyway and try again.
                        // If it still fails then there is a real error.
                        try
                        {
                            // This is a blocking call and its result is not checked; only the
                            // outcome of the second PUT decides.
                            this.Document.DeleteLockRelation();
                            var response2 = await this.Document.PutToFieldsRelationForDocumentIndexFieldsAsync(indexdata);
                            if (!response2.IsSuccessStatusCode)
                            {
                                if (response2.Exception != null)
                                {
                                    throw new ApiException(
                                        "Failed to update document after deleting lock relation in Accomplice library" + Environment.NewLine +
                                        response2.Exception.Message);
                                }

                                throw new ApiException(
                                    "Failed to update document after deleting lock relation in Accomplice library" + Environment.NewLine +
                                    "Unable to update document index data. statuscode: [" +
                                    response2.StatusCode.ToString() + "]");
                            }
                        }
                        catch (Exception e)
                        {
                            // Every failure in the retry block lands here, including the two
                            // ApiExceptions thrown just above, and is replaced. If the first
                            // response captured an exception, its message is used. Otherwise the
                            // message carries the caught error's text and the first response's
                            // status code.
                            if (response.Exception != null)
                            {
                                throw new ApiException(response.Exception.Message);
                            }

                            throw new ApiException(
                                "Failed to update document after deleting lock relation in Accomplice library" + Environment.NewLine +
                                e.ToString() + Environment.NewLine +
                                "Unable to update document index data. statuscode: [" +
                                response.StatusCode.ToString() + "]");
                        }
                    }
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

        /// <returns>The <see cref="ILockInfo"/>.</returns>
        public ILockInfo Create20SecondLock()
        {
            try
            {
                // Returns a new lockinfo set up by its DefaultFor20SecLock preset, to be passed to
                // LockDocument. The catch rethrows unchanged.
                var lck = new lockinfo() as ILockInfo;
                lck.DefaultFor20SecLock();
                return lck;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <returns>The <see cref="ILockInfo"/>.</returns>
        public ILockInfo CreateLockRelease()
        {
            try
            {
                // Built the same way as Create20SecondLock, but set up by the
                // DefaultForReleaseLock preset; LockDocument posts either kind through the same
                // lock relation.
                var lck = new lockinfo() as ILockInfo;
                lck.DefaultForReleaseLock();
                return lck;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void LockDocument(ILockInfo info)
        {
            try
            {
                // Needs a non-null info. A null fails here, is caught by the general catch and
                // comes out as ApiException.
                this.Information("Acquiring document lock for Interval:[" + info.Interval + "] , Operation:[" + info.Operation + "]...");
                // Copies only the interval and the operation into the server-client LockInfo, then
                // posts it synchronously to the lock relation. The returned string is discarded.
                global::DocuWare.Platform.ServerClient.LockInfo data = new global::DocuWare.Platform.ServerClient.LockInfo()
                {
                    Interval = info.Interval,
                    Operation = info.Operation
                };
                this.Document.PostToLockRelationForString(data);
            }
            catch (HttpClientRequestException httpEx)
            {
                if (httpEx.StatusCode == HttpStatusCode.Forbidden)
                {
                    // already locked by someone else.
                    var msg = httpEx.Error.Message;
                    // Cuts the user name out of the server message: the cut starts two characters
                    // after the first colon and stops 14 characters before the end of the text. If
                    // there is no colon, IndexOf returns -1 and the cut starts at index 1.
                    var pos = msg.IndexOf(':') + 2;
                    var user = msg.Substring(pos, msg.Length - pos - 14);
                    var idMsg = string.Format("Document [{0}] is locked in DocuWare Web Client by: {1}", this.Id, user);
                    this.Information("Failed to acquire lock. Document already locked by another user." + Environment.NewLine +
                        idMsg);

                    // LockException is thrown from inside a catch clause, so the general catch
                    // below does not wrap it. The same holds for httpEx when it is rethrown for
                    // other status codes. Only errors raised in the try block itself become
                    // ApiException.
                    throw new LockException(idMsg);
                }

                throw httpEx;
            }
            catch (Exception ex)
            {
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// Set to true only at the end of a successful LoadSelfAsync and never reset in this class.
        /// </summary>
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Load by self relation link
        /// </summary>
        public void LoadSelf()
        {
            // Blocks on LoadSelfAsync. Failures arrive wrapped in an AggregateException raised by
            // Wait().
            Task.Run(async () => { await this.LoadSelfAsync(); }).Wait();
        }

        /// <summary>
        /// Load by self relation link
        /// </summary>
        public async Task LoadSelfAsync()
        {
            try
            {
                await Task.Run(async () =>
                {
                    this.Information("Loading document from self relation");
                    // Replaces the held document with the server's full copy, which brings all
                    // relation links and the current index values. On failure, the previous
                    // document and IsLoaded stay as they were.
                    var response = await this.Document.GetDocumentFromSelfRelationAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        this.Document = response.Content;
                    }
                    else
                    {
                        if (response.Exception != null)
                        {
                            throw new ApiException(response.Exception.Message);
                        }

                        throw new ApiException("Unable to retrieve document. statuscode: [" + response.StatusCode.ToString() + "]");
                    }

                    this.IsLoaded = true;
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

        /// <summary>
        /// Delete document from self relation link
        /// </summary>
        public async Task DeleteSelfAsync()
        {
            try
            {
                await Task.Run(async () =>
                {
                    this.Information("Deleting document from delete relation");
                    // With no document held, deletion is skipped without any error.
                    if (this.Document != null)
                    {
                        this.Information("DeleteSelfAsync() get document...");
                        // Let's check if we current have all the revelevant relation links if not, load full document data
                        if (string.IsNullOrWhiteSpace(this.Document.SelfRelationLink))
                        {
                            this.Document = await this.Document.GetDocumentFromSelfRelationAsync();
                        }

                        // The delete response is not inspected; only a thrown exception marks the
                        // deletion as failed.
                        await this.Document.DeleteSelfRelationAsync();
                    }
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

        public async Task<FileDownloadResult> GetFileDownload(PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownload request)
        {
            // Returns null when no document is held. Otherwise the whole file is read into memory
            // as a FileDownloadResult. Failures follow the same wrapping pattern as
            // GetThumbNailAsync.
            try
            {
                this.Information("GetFileDownload() started...");
                FileDownloadResult fdr = null;
                if (this.Document != null)
                {
                    this.Information("GetFileDownload() get document...");
                    // Let's check if we current have all the revelevant relation links if not, load full document data
                    if (string.IsNullOrWhiteSpace(this.Document.FileDownloadRelationLink))
                    {
                        this.Document = await this.Document.GetDocumentFromSelfRelationAsync();
                    }

                    // We will first try to download the document in the speciified filetype

                    this.Information("GetFileDownload() Create file download request...");
                    // Maps the caller's target type: Attachment and PDF map to their server
                    // counterparts, and every other value becomes Document.
                    global::DocuWare.Platform.ServerClient.FileDownload req = new global::DocuWare.Platform.ServerClient.FileDownload()
                    {
                        AutoPrint = request.AutoPrint,
                        DirectDownload = request.DirectDownload,
                        KeepAnnotations = request.KeepAnnotations,
                        Layers = request.Layers,
                        TargetFileType = request.TargetFileType == FileDownLoadType.Attachment ? global::DocuWare.Platform.ServerClient.FileDownloadType.Attachment :
                            request.TargetFileType == FileDownLoadType.PDF ? global::DocuWare.Platform.ServerClient.FileDownloadType.PDF :
                            global::DocuWare.Platform.ServerClient.FileDownloadType.Document
                    };

                    try
                    {
                        this.Information(string.Format("Download timeout set to {0} seconds", this.Agent.ServiceConnection.HttpClient.Timeout.TotalSeconds));
                        this.Information("GetFileDownload() posting to file download relation...");
                        // The whole body is read from the response content further down, after the
                        // file name has been worked out.
                        var response = await this.Document.PostToFileDownloadRelationForStreamAsync(req);

                        this.Information("GetFileDownload() creating file download result...");
                        fdr = new FileDownloadResult();
                        fdr.ContentType = response.ContentHeaders.ContentType.MediaType;
                        this.Information("GetFileDownload() verifying content dispositon filename...[" + MakeValidFileName(response?.ContentHeaders?.ContentDisposition?.FileName ?? "NULL") + "]");
                        if (!string.IsNullOrWhiteSpace(response?.ContentHeaders?.ContentDisposition?.FileName))
                        {
                            this.Information("GetFileDownload() using response filename...");
                            // The server-supplied name is used only for its extension, after it
                            // has been cleaned by MakeValidFileName. Example: Id 1234 with a
                            // disposition name of report.pdf gives 00001234.pdf. Ids with more
                            // than eight digits are neither padded nor cut.
                            fdr.FileName = this.Document.Id.ToString().PadLeft(8, char.Parse("0")) + Path.GetExtension(MakeValidFileName(response.ContentHeaders.ContentDisposition.FileName));
                        }
                        else
                        {// If not, then we will extract the filename from our instance's document object
                            // In this scenario, we will use the default docid and content type to derive the filename extension
                            this.Information("GetFileDownload() using filename from docid and and contenttype...");
                            // Without a disposition name, the extension is the media subtype.
                            // Example: image/tiff gives 00001234.tiff. A media type with no slash,
                            // or with a blank part after the slash, gives 00001234.pdf.
                            fdr.FileName = this.Document.Id.ToString().PadLeft(8, char.Parse("0")) +
                                "." +
                                (fdr.ContentType.Split('/').Length > 1 ?
                                (string.IsNullOrWhiteSpace(fdr.ContentType.Split('/')[1].Trim()) ? "pdf" : fdr.ContentType.Split('/')[1]) :
                                "pdf");
                        }

                        this.Information("GetFileDownload() downloading to memorystream...");
                        // Copies the whole body into memory, so ContentLength is the number of
                        // bytes actually received, not a header value.
                        using (MemoryStream ms = new MemoryStream())
                        {
                            await response.Content.CopyToAsync(ms);
                            ms.Position = 0;
                            fdr.Contents = ms.ToArray();
                        }

                        fdr.ContentLength = fdr.Contents.Length;
                    }
                    catch (Exception oex)
                    {
                        // A failure whose message contains 404 is retried once with the target
                        // type forced to Document. If the caller already asked for Document, the
                        // same request is simply sent again. Every other failure is rethrown and
                        // ends as ApiException.
                        if (oex.Message.Contains("404"))
                        {
                            req.TargetFileType = global::DocuWare.Platform.ServerClient.FileDownloadType.Document;
                            var response = await this.Document.PostToFileDownloadRelationForStreamAsync(req);

                            fdr = new FileDownloadResult();
                            fdr.ContentType = response.ContentHeaders.ContentType.MediaType;

                            if (!string.IsNullOrWhiteSpace(response.ContentHeaders.ContentDisposition.FileName))
                            {
                                fdr.FileName = this.Document.Id.ToString().PadLeft(8, char.Parse("0")) + Path.GetExtension(MakeValidFileName(response.ContentHeaders.ContentDisposition.FileName));
                            }
                            else
                            {
                                fdr.FileName = this.Document.Id.ToString().PadLeft(8, char.Parse("0")) +
                                "." +
                                (fdr.ContentType.Split('/').Length > 1 ?
                                (string.IsNullOrWhiteSpace(fdr.ContentType.Split('/')[1].Trim()) ? "pdf" : fdr.ContentType.Split('/')[1]) :
                                "pdf");
                            }

                            using (MemoryStream ms = new MemoryStream())
                            {
                                await response.Content.CopyToAsync(ms);
                                ms.Position = 0;
                                fdr.Contents = ms.ToArray();
                            }

                            fdr.ContentLength = fdr.Contents.Length;
                        }
                        else
                        {
                            throw oex;
                        }
                    }
                }
                // fdr stays null only when no document was held.
                return fdr;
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

        public async Task<FileDownloadResult> GetSectionDownload(PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownload request, int sectionidx)
        {
            // Works like GetFileDownload for one section, chosen by its position in the held
            // document's Sections. The whole document is refreshed when it lacks a sections link,
            // and the chosen section is refreshed in place when it lacks a download link.
            try
            {
                this.Information("GetSectionDownload() started...");
                FileDownloadResult fdr = null;
                if (this.Document != null)
                {
                    this.Information("GetSectionDownload() get document...");
                    // Let's check if we current have all the revelevant relation links if not, load full document data
                    if (string.IsNullOrWhiteSpace(this.Document.SectionsRelationLink))
                    {
                        this.Document = await this.Document.GetDocumentFromSelfRelationAsync();
                    }

                    // We will first try to download the document in the speciified filetype

                    this.Information("GetSectionDownload() Create file download request...");
                    global::DocuWare.Platform.ServerClient.FileDownload req = new global::DocuWare.Platform.ServerClient.FileDownload()
                    {
                        AutoPrint = request.AutoPrint,
                        DirectDownload = request.DirectDownload,
                        KeepAnnotations = request.KeepAnnotations,
                        Layers = request.Layers,
                        TargetFileType = request.TargetFileType == FileDownLoadType.Attachment ? global::DocuWare.Platform.ServerClient.FileDownloadType.Attachment :
                            request.TargetFileType == FileDownLoadType.PDF ? global::DocuWare.Platform.ServerClient.FileDownloadType.PDF :
                            global::DocuWare.Platform.ServerClient.FileDownloadType.Document
                    };

                    try
                    {
                        this.Information("GetSectionDownload() get section...");
                        // sectionidx must fall within Sections. An index outside that range fails
                        // here and goes through the catch below, like any other failure.
                        if (string.IsNullOrWhiteSpace(this.Document.Sections[sectionidx].FileDownloadRelationLink))
                        {
                            this.Document.Sections[sectionidx] = await this.Document.Sections[sectionidx].GetSectionFromSelfRelationAsync();
                        }

                        this.Information("GetSectionDownload() posting to file download relation...");
                        var response = await this.Document.Sections[sectionidx].PostToFileDownloadRelationForStreamAsync(req);

                        this.Information("GetSectionDownload() creating file download result...");
                        fdr = new FileDownloadResult();
                        fdr.ContentType = response.ContentHeaders.ContentType.MediaType;
                        this.Information("GetSectionDownload() verifying content dispositon filename...[" + MakeValidFileName(response?.ContentHeaders?.ContentDisposition?.FileName ?? "NULL") + "]");
                        if (!string.IsNullOrWhiteSpace(response?.ContentHeaders?.ContentDisposition?.FileName))
                        {
                            this.Information("GetSectionDownload() using response filename...");
                            // The name is built from the document id, not from the section, so
                            // every section of one document gets the same base name and only the
                            // extension can differ.
                            fdr.FileName = this.Document.Id.ToString().PadLeft(8, char.Parse("0")) + Path.GetExtension(MakeValidFileName(response.ContentHeaders.ContentDisposition.FileName));
                        }
                        else
                        {// If not, then we will extract the filename from our instance's document object
                            // In this scenario, we will use the default docid and content type to derive the filename extension
                            this.Information("GetSectionDownload() using filename from docid and and contenttype...");
                            fdr.FileName = this.Document.Id.ToString().PadLeft(8, char.Parse("0")) +
                                "." +
                                (fdr.ContentType.Split('/').Length > 1 ?
                                (string.IsNullOrWhiteSpace(fdr.ContentType.Split('/')[1].Trim()) ? "pdf" : fdr.ContentType.Split('/')[1]) :
                                "pdf");
                        }

                        this.Information("GetSectionDownload() downloading to memorystream...");
                        using (MemoryStream ms = new MemoryStream())
                        {
                            await response.Content.CopyToAsync(ms);
                            ms.Position = 0;
                            fdr.Contents = ms.ToArray();
                        }

                        fdr.ContentLength = fdr.Contents.Length;
                    }
                    catch (Exception oex)
                    {
                        if (oex.Message.Contains("404"))
                        {
                            req.TargetFileType = global::DocuWare.Platform.ServerClient.FileDownloadType.Document;
                            // Uses the same single retry as GetFileDownload, aimed at the same
                            // section.
                            var response = await this.Document.Sections[sectionidx].PostToFileDownloadRelationForStreamAsync(req);

                            fdr = new FileDownloadResult();
                            fdr.ContentType = response.ContentHeaders.ContentType.MediaType;

                            if (!string.IsNullOrWhiteSpace(response.ContentHeaders.ContentDisposition.FileName))
                            {
                                fdr.FileName = this.Document.Id.ToString().PadLeft(8, char.Parse("0")) + Path.GetExtension(MakeValidFileName(response.ContentHeaders.ContentDisposition.FileName));
                            }
                            else
                            {
                                fdr.FileName = this.Document.Id.ToString().PadLeft(8, char.Parse("0")) +
                                "." +
                                (fdr.ContentType.Split('/').Length > 1 ?
                                (string.IsNullOrWhiteSpace(fdr.ContentType.Split('/')[1].Trim()) ? "pdf" : fdr.ContentType.Split('/')[1]) :
                                "pdf");
                            }

                            using (MemoryStream ms = new MemoryStream())
                            {
                                await response.Content.CopyToAsync(ms);
                                ms.Position = 0;
                                fdr.Contents = ms.ToArray();
                            }

                            fdr.ContentLength = fdr.Contents.Length;
                        }
                        else
                        {
                            throw oex;
                        }
                    }
                }
                return fdr;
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

        /// <summary>
        /// Holds the result of Path.GetInvalidFileNameChars, filled on the first call to
        /// MakeValidFileName. The set depends on the platform, though the forward slash is in it on
        /// every platform.
        /// </summary>
        private static char[] _invalids;

        /// <summary>
        /// Each invalid character is replaced by replacement, or dropped when replacement is null
        /// or '\0'. With fancy set, double quote, single quote and slash get typographic
        /// look-alikes, even when replacement is null. Example: a/b.pdf gives a b.pdf by default,
        /// ab.pdf with a null replacement and a⁄b.pdf with fancy.
        /// </summary>
        internal static string MakeValidFileName(string text, char? replacement = ' ', bool fancy = false)
        {
            try
            {
                StringBuilder str = new StringBuilder(text.Length);
                char[] invalids = _invalids ?? (_invalids = Path.GetInvalidFileNameChars());
                bool changed = false;
                for (int index = 0; index < text.Length; ++index)
                {
                    var ch = text[index];
                    if (invalids.Contains(ch))
                    {
                        changed = true;

                        var repl = replacement ?? '\0';

                        if (fancy)
                        {
                            if (ch == '"')
                            {
                                repl = '”';
                            }
                            else if (ch == '\'')
                            {
                                repl = '’';
                            }
                            else if (ch == '/')
                            {
                                repl = '⁄';
                            }
                        }

                        if (repl != '\0')
                        {
                            str.Append(repl);
                        }
                    }
                    else
                    {
                        str.Append(ch);
                    }
                }

                // An empty result, whether from empty input or from every character being dropped,
                // becomes _. The check runs before trimming, so input made only of spaces still
                // returns an empty string.
                if (str.Length == 0)
                {
                    return "_";
                }

                // When nothing was replaced, the original text is trimmed, which gives the same
                // result as the built copy.
                return changed ? str.ToString().Trim() : text.Trim();
            }
            catch (Exception ex)
            {
                // A null text fails at text.Length and surfaces here, wrapped with the original as
                // the inner exception.
                throw new Exception("Exception caught at MakeValidFileName()", ex);
            }
        }

        /// <summary>
        /// Returns the wrapper itself or the held server document, and only for exactly those two
        /// type arguments; the server document may be null. Any other type yields default(T), which
        /// is null for reference types.
        /// </summary>
        public T TryGetInternalAs<T>()
        {
            try
            {
                if (typeof(T) == typeof(document))
                {
                    return (T)(object)this;
                }
                else if (typeof(T) == typeof(global::DocuWare.Platform.ServerClient.Document))
                {
                    return (T)(object)this.Document;
                }
            }
            catch (Exception ex)
            {
                this.Error(ex);
            }
            return default(T);
        }
    }
}
