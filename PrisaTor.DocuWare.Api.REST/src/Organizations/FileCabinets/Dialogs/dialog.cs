using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DocuWare.Platform.ServerClient;
using DocuWare.Services.Http;
using LorriTo.Accomplice.RESTAgent.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using PrisaTor.DocuWare.Api.REST.Converters;
using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Query;
using PrisaTor.Logging;
using DialogTypes = PrisaTor.DocuWare.Api.DialogTypes;
using Document = DocuWare.Platform.ServerClient.Document;
using FileDownload = PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownload;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Dialogs
{
    /// <summary>
    /// One dialog of a cabinet (search, store, result list or info). The fields are read when it
    /// loads; queries load it first. Store dialogs store documents into the cabinet.
    /// </summary>
    internal class dialog : TraceLogger, IStoreDialog, ILoadable
    {
        /// <summary>
        /// Files larger than this are uploaded in chunks of this size by the auto-chunking store.
        /// </summary>
        private const int ChunkSize = 4 * 1024 * 1024;

        /// <summary>
        /// _dwdialog stays null until LoadSelf succeeds; _dwinfo may be null, in which case the
        /// info properties below give "", false or Unknown.
        /// </summary>
        private DialogInfo _dwinfo;
        private Dialog _dwdialog;
        private filecabinet Cabinet;
        private IRestConnected Agent;

        public dialog(DialogInfo info, filecabinet cabinet, IRestConnected agent)
        {
            _dwinfo = info;
            Cabinet = cabinet;
            Agent = agent;
        }

        public string Id => _dwinfo == null ? "" : _dwinfo.Id;

        public string AssignedDialogId => _dwinfo == null ? "" : _dwinfo.AssignedDialogId;

        public string Color => _dwinfo == null ? "" : _dwinfo.Color;

        public string DisplayName => _dwinfo == null ? "" : _dwinfo.DisplayName;

        /// <summary>
        /// Unlike the properties above, these need a cabinet.
        /// </summary>
        public string CabinetId => Cabinet.Id;

        public string CabinetName => Cabinet.Name;

        public bool IsDefault => _dwinfo != null && _dwinfo.IsDefault;

        /// <summary>
        /// Empty until the dialog is loaded.
        /// </summary>
        public List<IDialogField> Fields
        {
            // New wrappers are built on every read, so changes to the returned list are not kept.
            get
            {
                List<IDialogField> fields = new List<IDialogField>();
                if (_dwdialog != null && _dwdialog.Fields != null)
                {
                    foreach (DialogField fld in _dwdialog.Fields)
                    {
                        fields.Add(new dialogfield(fld, Agent));
                    }
                }
                return fields;
            }
        }

        /// <summary>
        /// Maps the server's dialog type to DialogTypes by name; Enum.Parse throws if the name has
        /// no DialogTypes member.
        /// </summary>
        public DialogTypes Type => _dwinfo == null ? DialogTypes.Unknown : (DialogTypes)Enum.Parse(typeof(DialogTypes), _dwinfo.Type.ToString());

        public ISelectList GetSelectList(SelectListRequest request) => Cabinet.GetSelectList(request);

        public Task<ISelectList> GetSelectListAsync(SelectListRequest request) => Cabinet.GetSelectListAsync(request);

        public ISelectList GetSelectiveSelectList(SelectiveSelectListRequest request) => Cabinet.GetSelectiveSelectList(request);

        public Task<ISelectList> GetSelectiveSelectListAsync(SelectiveSelectListRequest request) => Cabinet.GetSelectiveSelectListAsync(request);

        public IQueryResult GetQueryResults(QueryExpression expression)
        {
            // The async work runs on the thread pool so blocking here does not wait on the
            // caller's synchronization context.
            return Task.Run(async () => await GetQueryResultsAsync(expression)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Sends the conditions, And/Or, sort fields and block size as a dialog expression; fields
        /// without a sort direction are not sorted on.
        /// </summary>
        public async Task<IQueryResult> GetQueryResultsAsync(QueryExpression expression)
        {
            try
            {
                return await Task.Run(async () =>
                {
                    // The expression is posted through the loaded dialog, so the first query loads
                    // it.
                    if (_dwdialog == null)
                    {
                        await LoadSelfAsync();
                    }
                    DialogExpression dwexpression = new DialogExpression()
                    {
                        Operation = expression.QueryOperation == QueryExpressionOperation.Or ? DialogExpressionOperation.Or : DialogExpressionOperation.And,
                        Condition = expression.Conditions.Select(m => new DialogExpressionCondition() { DBName = m.DbName, Value = m.Value }).ToList(),
                        SortOrder = expression.Sorting.Where(m => !string.IsNullOrWhiteSpace(m.FieldDbName) && m.SortDirection != SortDirection.None)
                            .Select(m => new SortedField() { Field = m.FieldDbName, Direction = m.SortDirection == SortDirection.Descending ? global::DocuWare.Platform.ServerClient.SortDirection.Desc : global::DocuWare.Platform.ServerClient.SortDirection.Asc })
                            .ToList(),
                        Count = expression.Count
                    };
                    Information("Running query on dialog " + DisplayName);
                    DeserializedHttpResponse<DocumentsQueryResult> rsp = await _dwdialog.PostToDialogExpressionRelationForDocumentsQueryResultAsync(dwexpression);
                    if (rsp.IsSuccessStatusCode)
                    {
                        // Any status other than success falls through to an ApiException, carrying
                        // the response's exception message when there is one.
                        return (IQueryResult)new queryresult(rsp.Content, Cabinet, Agent);
                    }
                    if (rsp.Exception != null)
                    {
                        throw new ApiException(rsp.Exception.Message);
                    }
                    throw new ApiException("Unable to run query. statuscode: [" + rsp.StatusCode + "]");
                });
            }
            catch (AggregateException aex)
            {
                // An AggregateException is replaced by its unwrapped exception, which is not
                // logged.
                throw aex.UnWrap();
            }
            catch (Exception ex)
            {
                // Everything else, including the ApiExceptions thrown above, is logged and
                // rethrown as a new ApiException with only the message.
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        public bool GetDocumentHasFullTextHit(long docid, string fulltextsearch)
        {
            return Task.Run(async () => await GetDocumentHasFullTextHitAsync(docid, fulltextsearch)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Matches the document's full text (pages joined by spaces) against the wildcard pattern, ignoring case.
        /// </summary>
        public async Task<bool> GetDocumentHasFullTextHitAsync(long docid, string fulltextsearch)
        {
            return (await GetDocumentFullTextShotAsync(docid)).DocumentHasFullTextHit(fulltextsearch);
        }

        public IDocumentTextContent GetDocumentFullTextShot(long docid)
        {
            return Task.Run(async () => await GetDocumentFullTextShotAsync(docid)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The text of the cabinet's document docid: one section per document section, one page per page.
        /// </summary>
        public async Task<IDocumentTextContent> GetDocumentFullTextShotAsync(long docid)
        {
            try
            {
                // The relation takes an int id, so docid must fit in Int32.
                DeserializedHttpResponse<Document> rsp = await Cabinet._dwcab.GetDocumentFromDocumentsRelationAsync((int)docid);
                if (!rsp.IsSuccessStatusCode)
                {
                    throw new ApiException("Unable to retrieve document " + docid + ". statuscode: [" + rsp.StatusCode + "]");
                }
                documenttextcontent text = new documenttextcontent();
                // Sections are read in the server's order; one failed text shot fails the whole
                // call.
                foreach (Section section in rsp.Content.Sections)
                {
                    DeserializedHttpResponse<DocumentTextshot> shot = await section.GetDocumentTextshotFromTextshotRelationAsync();
                    if (!shot.IsSuccessStatusCode)
                    {
                        throw new ApiException("Unable to retrieve the text of document " + docid + ". statuscode: [" + shot.StatusCode + "]");
                    }
                    sectiontextcontent sectiontext = new sectiontextcontent();
                    sectiontext.Pages.AddRange(shot.Content.Pages.Select(m => (IPageTextContent)new pagetextcontent(m)));
                    text.Sections.Add(sectiontext);
                }
                return text;
            }
            catch (Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        public IDialog GetAssignedDialog()
        {
            return Task.Run(async () => await GetAssignedDialogAsync()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Gives null when no dialog is assigned or the cabinet holds none with that id.
        /// </summary>
        public async Task<IDialog> GetAssignedDialogAsync()
        {
            try
            {
                return await Task.Run(async () =>
                {
                    // A blank assigned id gives null without asking the server.
                    if (string.IsNullOrWhiteSpace(AssignedDialogId))
                    {
                        return null;
                    }
                    DeserializedHttpResponse<DialogInfos> rslt = await Cabinet._dwcab.GetDialogInfosFromDialogsRelationAsync();
                    if (!rslt.IsSuccessStatusCode)
                    {
                        throw new ApiException("Unable to retrieve dialog with id: " + AssignedDialogId + ". statuscode: [" + rslt.StatusCode + "]");
                    }
                    // The cabinet's full dialog list is read on every call; nothing is cached.
                    DialogInfo info = rslt.Content.Dialog.FirstOrDefault(m => m.Id == AssignedDialogId);
                    return info == null ? null : (IDialog)new dialog(info, Cabinet, Agent);
                });
            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        #region store
        /// <summary>
        /// These overloads wrap their arguments in a StoreParameter; the synchronous ones cannot be
        /// cancelled.
        /// </summary>
        public IDocument StoreDocument(IDocument storedoc, List<FieldExportMap> fieldmappings, Action<string> actionstatus, bool keepannotations)
        {
            return StoreDocument(new StoreParameter(storedoc, fieldmappings, CancellationToken.None, actionstatus, keepannotations, false));
        }

        public Task<IDocument> StoreDocumentAsync(IDocument storedoc, List<FieldExportMap> fieldmappings, CancellationToken token, Action<string> actionstatus, bool keepannotations)
        {
            return StoreDocumentAsync(new StoreParameter(storedoc, fieldmappings, token, actionstatus, keepannotations, false));
        }

        /// <summary>
        /// TransferAsync flags are (sectioned, chunked): the four store variants cover each
        /// combination.
        /// </summary>
        public IDocument StoreDocument(StoreParameter param) => Wait(() => StoreDocumentAsync(param));

        public Task<IDocument> StoreDocumentAsync(StoreParameter param) => TransferAsync(param, false, false);

        public IDocument StoreSectionedDocument(StoreParameter param) => Wait(() => StoreSectionedDocumentAsync(param));

        public Task<IDocument> StoreSectionedDocumentAsync(StoreParameter param) => TransferAsync(param, true, false);

        public IDocument ChunkStoreDocument(IDocument storedoc, List<FieldExportMap> fieldmappings, Action<string> actionstatus, bool keepannotations)
        {
            return ChunkStoreDocument(new StoreParameter(storedoc, fieldmappings, CancellationToken.None, actionstatus, keepannotations, false));
        }

        public Task<IDocument> ChunkStoreDocumentAsync(IDocument storedoc, List<FieldExportMap> fieldmappings, CancellationToken token, Action<string> actionstatus, bool keepannotations)
        {
            return ChunkStoreDocumentAsync(new StoreParameter(storedoc, fieldmappings, token, actionstatus, keepannotations, false));
        }

        public IDocument ChunkStoreDocument(StoreParameter param) => Wait(() => ChunkStoreDocumentAsync(param));

        public Task<IDocument> ChunkStoreDocumentAsync(StoreParameter param) => TransferAsync(param, false, true);

        public IDocument ChunkStoreSectionedDocument(StoreParameter param) => Wait(() => ChunkStoreSectionedDocumentAsync(param));

        public Task<IDocument> ChunkStoreSectionedDocumentAsync(StoreParameter param) => TransferAsync(param, true, true);

        public IDocument StoreContentAutoChunk(StoreParameter param, byte[] content, string contenttype, string name) => Wait(() => StoreContentAutoChunkAsync(param, content, contenttype, name));

        /// <summary>
        /// Stores the bytes as the one file of a new document, in chunks when larger than ChunkSize.
        /// </summary>
        public Task<IDocument> StoreContentAutoChunkAsync(StoreParameter param, byte[] content, string contenttype, string name)
        {
            // content must not be null. Chunking starts only above ChunkSize: exactly 4 MiB goes
            // up in a single post.
            FileDownloadResult file = new FileDownloadResult(contenttype, content, content.Length) { FileName = name };
            return UploadAsync(param, new List<FileDownloadResult>() { file }, content.Length > ChunkSize);
        }

        /// <summary>
        /// Blocks on the store from the thread pool, so callers on a synchronization context do not
        /// wait on themselves.
        /// </summary>
        private static IDocument Wait(Func<Task<IDocument>> store) => Task.Run(async () => await store()).GetAwaiter().GetResult();

        /// <summary>
        /// Downloads the source document (whole, or one file per section) and stores it as a new
        /// document of this dialog's cabinet.
        /// </summary>
        private async Task<IDocument> TransferAsync(StoreParameter param, bool sectioned, bool chunked)
        {
            // All files are downloaded before anything is created, so a failed download leaves
            // nothing in the target cabinet.
            List<FileDownloadResult> files = new List<FileDownloadResult>();
            try
            {
                FileDownload request = new FileDownload()
                {
                    KeepAnnotations = param.keepannotations,
                    TargetFileType = param.converttopdf ? FileDownLoadType.PDF : FileDownLoadType.Default
                };
                param.actionstatus?.Invoke("Downloading document " + param.storedoc.Id);
                if (sectioned)
                {
                    // One download per section index, in order; each becomes its own section of
                    // the new document.
                    for (int idx = 0; idx < param.storedoc.Sections.Count; idx++)
                    {
                        files.Add(await param.storedoc.GetSectionDownload(request, idx));
                    }
                }
                else
                {
                    files.Add(await param.storedoc.GetFileDownload(request));
                }
            }
            catch (Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
            return await UploadAsync(param, files, chunked);
        }

        /// <summary>
        /// Creates the document with the mapped index values (destination field = source document's
        /// value of the source field), then adds each file as a section; chunked, a section is
        /// created from the first chunk and the later chunks are appended to it.
        /// </summary>
        private async Task<IDocument> UploadAsync(StoreParameter param, List<FileDownloadResult> files, bool chunked)
        {
            try
            {
                return await Task.Run(async () =>
                {
                    List<DocumentIndexField> fields = new List<DocumentIndexField>();
                    // Null mappings create the document with no index values.
                    foreach (FieldExportMap map in param.fieldmappings ?? new List<FieldExportMap>())
                    {
                        // The source value is read by the source field's DbName; a null source
                        // value is sent as IsNull with no item.
                        IIndexField source = param.storedoc[map.SourceField.DbName];
                        fields.Add(new DocumentIndexField()
                        {
                            FieldName = map.DestinationField.DbName,
                            Item = source.IsNull ? null : source.Value,
                            IsNull = source.IsNull,
                            ItemElementName = EnumConverter.GetDWItemChoiceTypeForFieldType(map.DestinationField.FieldType, 0)
                        });
                    }
                    param.actionstatus?.Invoke("Storing document in " + CabinetName);
                    // The document exists from here on; if a later section, chunk or cancellation
                    // fails, nothing here removes it, so it stays with the sections posted so far.
                    DeserializedHttpResponse<Document> created = await Cabinet._dwcab.PostToDocumentsRelationForDocumentAsync(new Document() { Fields = fields });
                    Check(created);
                    Document dwdoc = created.Content;
                    foreach (FileDownloadResult file in files)
                    {
                        // Example, chunked 10 MiB file: the section is created from bytes 0–4 MiB,
                        // then chunks follow at 4 MiB (4 MiB long) and 8 MiB (2 MiB long).
                        // Unchunked, size is the whole length and the loop never runs; an empty
                        // file posts one empty section.
                        int size = chunked ? Math.Min(ChunkSize, file.Contents.Length) : file.Contents.Length;
                        // Cancellation is checked only before each section and each chunk, never
                        // during a post.
                        param.token.ThrowIfCancellationRequested();
                        DeserializedHttpResponse<Section> section = await dwdoc.PostToSectionsRelationForSectionAsync(Part(file, 0, size));
                        Check(section);
                        for (int offset = size; offset < file.Contents.Length; offset += ChunkSize)
                        {
                            param.token.ThrowIfCancellationRequested();
                            param.actionstatus?.Invoke("Uploading chunk at " + offset + " of " + file.Contents.Length);
                            Check(await section.Content.PostToChunkRelationForSectionAsync(Part(file, offset, Math.Min(ChunkSize, file.Contents.Length - offset))));
                        }
                    }
                    // The document is read again so the result reflects all sections added after
                    // creation.
                    DeserializedHttpResponse<Document> stored = await dwdoc.GetDocumentFromSelfRelationAsync();
                    Check(stored);
                    return (IDocument)new document(stored.Content, Cabinet, Agent);
                });
            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        private static fileinfowrapper Part(FileDownloadResult file, int offset, int count)
        {
            // The stream reads the given range of the existing array; the bytes are not copied.
            return new fileinfowrapper(new MemoryStream(file.Contents, offset, count))
            {
                ContentType = file.ContentType,
                Name = file.FileName,
                LastWriteTimeUtc = DateTime.UtcNow
            };
        }

        private static void Check<T>(DeserializedHttpResponse<T> response)
        {
            if (!response.IsSuccessStatusCode)
            {
                throw new ApiException(response.Exception != null ? response.Exception.Message : "Unable to store document. statuscode: [" + response.StatusCode + "]");
            }
        }
        #endregion

        public bool IsLoaded { get; private set; }

        public void LoadSelf()
        {
            // Wait wraps failures in an AggregateException, unlike the GetAwaiter().GetResult()
            // wrappers above.
            Task.Run(async () => { await LoadSelfAsync(); }).Wait();
        }

        /// <summary>
        /// Reads the whole dialog (with its fields) from the dialog info's self relation.
        /// </summary>
        public async Task LoadSelfAsync()
        {
            try
            {
                await Task.Run(async () =>
                {
                    Information("Loading dialog from self relation");
                    // A dialog built without info fails here with an ApiException.
                    DeserializedHttpResponse<Dialog> response = await _dwinfo.GetDialogFromSelfRelationAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new ApiException("Unable to retrieve dialog. statuscode: [" + response.StatusCode + "]");
                    }
                    // IsLoaded is set only after a successful read; a failed load leaves the
                    // earlier state.
                    _dwdialog = response.Content;
                    IsLoaded = true;
                });
            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        public override string ToString()
        {
            return _dwinfo == null ? "[null:IDialog]" : _dwinfo.DisplayName;
        }
    }
}
