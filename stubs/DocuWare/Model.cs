// Stand-in for the DocuWare .NET client and server: the client's objects; their relation calls go to Store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DocuWare.RestClient;
using DocuWare.RestClient.Model;
using DocuWare.Services.Http;
using DocuWare.Services.Http.Client;

namespace DocuWare.RestClient.Model
{
    [Flags]
    public enum DWProductTypes { WebClient = 1, WebClientAnalytics = 2 }
}

namespace DocuWare.RestClient
{
    /// <summary>A block of pages of a section; the stand-in renders no pages.</summary>
    public class Pages
    {
        public List<DocuWare.Platform.ServerClient.Page> Page { get; set; } = new List<DocuWare.Platform.ServerClient.Page>();
        /// <summary>
        /// This always gives an empty block in this stub, unlike DocuWare, which returns the
        /// following pages.
        /// </summary>
        public Task<DeserializedHttpResponse<Pages>> GetPagesFromNextBlockRelationAsync() => Task.FromResult(DeserializedHttpResponse<Pages>.Ok(new Pages()));
    }
}

namespace DocuWare.Platform.ServerClient
{
    public enum DialogTypes { Search, Store, ResultList, InfoDialog }
    public enum DWFieldType { Text, Keywords, Numeric, Decimal, Date, DateTime, Memo, Table }
    public enum ItemChoiceType { String, Keywords, Int, Decimal, Date, DateTime, Memo, Table }
    public enum FileCabinetFieldScope { User, System }
    public enum DialogExpressionOperation { And, Or }
    public enum SortDirection { Asc, Desc }
    public enum FileDownloadType { Document, PDF, Attachment }

    /// <summary>A signed-on session; Create* check the user against the store.</summary>
    public class ServiceConnection
    {
        internal Store Store;
        public HttpClient HttpClient { get; private set; }
        public Organization[] Organizations { get; private set; }

        /// <summary>
        /// This stub ignores productType and httpMessageHandler; the DocuWare client sends its
        /// requests through a given handler.
        /// </summary>
        public static Task<ServiceConnection> CreateAsync(Uri serviceUri, string user, string password, string organization = null,
            DWProductTypes productType = DWProductTypes.WebClient, HttpMessageHandler httpMessageHandler = null)
        {
            var store = Store.LogOn(serviceUri, user, password, organization);
            return Task.FromResult(new ServiceConnection
            {
                Store = store,
                HttpClient = new HttpClient(new StoreHandler(store)) { BaseAddress = serviceUri },
                Organizations = new[] { store.Organization() }
            });
        }

        /// <summary>Windows sign-in: the credential's user name and password are checked like a DocuWare log-on.</summary>
        public static Task<ServiceConnection> CreateWithWindowsAuthenticationAsync(Uri serviceUri, ICredentials credentials, string organization = null,
            DWProductTypes productType = DWProductTypes.WebClient, HttpMessageHandler httpMessageHandler = null)
        {
            var nc = credentials?.GetCredential(serviceUri, "Negotiate");
            return CreateAsync(serviceUri, nc?.UserName, nc?.Password, organization, productType, httpMessageHandler);
        }

        /// <summary>
        /// This completes at once without signing off, unlike DocuWare, which ends the session on
        /// the server.
        /// </summary>
        public Task DisconnectAsync() => Task.FromResult(0);
    }

    public class Organization
    {
        internal Store Store;
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public string SelfRelationLink { get; internal set; }
        public string FilecabinetsRelationLink { get; internal set; }
        public OrganizationAdditionalInfo AdditionalInfo { get; internal set; }

        public Task<DeserializedHttpResponse<Organization>> GetOrganizationFromSelfRelationAsync() => Store.Run(() => Store.Organization());
        public Task<DeserializedHttpResponse<UserInfo>> GetUserInfoFromUserInfoRelationAsync() => Store.Run(() => Store.UserInfo());
        public Task<DeserializedHttpResponse<FileCabinets>> GetFileCabinetsFromFilecabinetsRelationAsync() =>
            Store.Run(() => new FileCabinets { FileCabinet = Store.Cabinets().ToList() });
    }

    public class OrganizationAdditionalInfo
    {
        public List<string> AddressLines { get; set; }
        public string Administrator { get; set; }
        public List<string> CompanyNames { get; set; }
        public string EMail { get; set; }
        public string OrganizationType { get; set; }
        public string RuntimeVersion { get; set; }
        public string SystemNumber { get; set; }
    }

    public class UserInfo
    {
        public User User { get; set; }
        public LoginInfo LoginInfo { get; set; }
    }

    public class User
    {
        internal Store Store;
        public string DBName { get; internal set; }
        public string Name { get; internal set; }
        public string DefaultWebBasket { get; internal set; }
        public string EMail { get; internal set; }
        public OutOfOffice OutOfOffice { get; internal set; } = new OutOfOffice();
        public Task<DeserializedHttpResponse<User>> GetUserFromSelfRelationAsync() => Store.Run(() => Store.UserInfo().User);
    }

    public class OutOfOffice { public bool IsOutOfOffice { get; internal set; } }

    public class LoginInfo
    {
        public string PasswordExpireNotification { get; internal set; }
        public int BookedLicense { get; internal set; }
    }

    public class FileCabinets { public List<FileCabinet> FileCabinet { get; internal set; } }

    public class FileCabinet
    {
        internal Store Store;
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public string Color { get; internal set; }
        public bool Default { get; internal set; }
        public bool IsBasket { get; internal set; }
        public string AssignedCabinetId { get; internal set; }
        public bool AddIndexEntriesInUpperCase { get; internal set; }
        public bool Usable { get; internal set; } = true;
        public List<FileCabinetField> Fields { get; internal set; }

        public Task<DeserializedHttpResponse<FileCabinet>> GetFileCabinetFromSelfRelationAsync() => Store.Run(() => Store.Cabinet(Id));
        public Task<DeserializedHttpResponse<DialogInfos>> GetDialogInfosFromSearchesRelationAsync() => Dialogs(DialogTypes.Search);
        public Task<DeserializedHttpResponse<DialogInfos>> GetDialogInfosFromStoresRelationAsync() => Dialogs(DialogTypes.Store);
        public Task<DeserializedHttpResponse<DialogInfos>> GetDialogInfosFromDialogsRelationAsync() => Dialogs(null);
        Task<DeserializedHttpResponse<DialogInfos>> Dialogs(DialogTypes? type) =>
            Store.Run(() => new DialogInfos { Dialog = Store.Dialogs(Id).Where(d => type == null || d.Type == type).Cast<DialogInfo>().ToList() });

        /// <summary>All documents of the cabinet, in blocks of 100.</summary>
        public Task<DeserializedHttpResponse<DocumentsQueryResult>> GetDocumentsQueryResultFromDocumentsRelationAsync() =>
            Store.Run(() => Store.Query(Id, new DialogExpression()));

        /// <summary>Stores a new document with these index values and no sections yet.</summary>
        public Task<DeserializedHttpResponse<Document>> PostToDocumentsRelationForDocumentAsync(Document document) =>
            Store.Run(() => Store.Create(Id, document.Fields));

        public Task<DeserializedHttpResponse<Document>> GetDocumentFromDocumentsRelationAsync(int id) => Store.Run(() => Store.Load(Id, id));

        /// <summary>Distinct values of a field (of the documents the dialog expression finds, if any).</summary>
        public Task<DeserializedHttpResponse<SelectListResult>> PostToSelectListRelationForSelectListResultAsync(SelectListExpression expression) =>
            Store.Run(() => Store.SelectList(Id, expression));

        public Task<DeserializedHttpResponse<BatchUpdateIndexFieldsResult>> PostToBatchUpdateRelationForBatchUpdateIndexFieldsResultAsync(BatchUpdateProcess process) =>
            Store.Run(() => Store.BatchUpdate(Id, process.Source.Id, process.Data));
    }

    public class FileCabinetField
    {
        public string DBFieldName { get; internal set; }
        public string DisplayName { get; internal set; }
        public DWFieldType DWFieldType { get; internal set; }
        public int Length { get; internal set; }
        public int Precision { get; internal set; }
        public FileCabinetFieldScope Scope { get; internal set; }
        public bool NotEmpty { get; internal set; }
        public bool DropLeadingBlanks { get; internal set; }
        public bool DropLeadingZero { get; internal set; }
        public string FieldInfoText { get; internal set; }
        public string FixedEntry { get; internal set; }
        public bool UsedAsDocumentName { get; internal set; }
    }

    public class DialogInfos { public List<DialogInfo> Dialog { get; internal set; } }

    public class DialogInfo
    {
        internal Store Store;
        public string Id { get; internal set; }
        public DialogTypes Type { get; internal set; }
        public string DisplayName { get; internal set; }
        public string Color { get; internal set; }
        public bool IsDefault { get; internal set; }
        public string AssignedDialogId { get; internal set; }
        internal string FileCabinetId;
        public Task<DeserializedHttpResponse<Dialog>> GetDialogFromSelfRelationAsync() => Store.Run(() => Store.Dialogs(FileCabinetId).First(d => d.Id == Id));
    }

    /// <summary>A dialog with its fields.</summary>
    public class Dialog : DialogInfo
    {
        public List<DialogField> Fields { get; internal set; }

        public Task<DeserializedHttpResponse<DocumentsQueryResult>> PostToDialogExpressionRelationForDocumentsQueryResultAsync(DialogExpression expression) =>
            Store.Run(() => Store.Query(FileCabinetId, expression));
    }

    public class DialogField
    {
        public string DBFieldName { get; internal set; }
        public string DlgLabel { get; internal set; }
        public DWFieldType DWFieldType { get; internal set; }
        public int Length { get; internal set; }
        public int Precision { get; internal set; }
        public bool Visible { get; internal set; }
        public bool ReadOnly { get; internal set; }
        public bool SelectListOnly { get; internal set; }
    }

    public class DialogExpression
    {
        public DialogExpressionOperation Operation { get; set; }
        public List<DialogExpressionCondition> Condition { get; set; } = new List<DialogExpressionCondition>();
        public List<SortedField> SortOrder { get; set; } = new List<SortedField>();
        public int Count { get; set; } = 100;
    }

    public class DialogExpressionCondition
    {
        public string DBName { get; set; }
        public List<string> Value { get; set; }
    }

    public class SortedField
    {
        public string Field { get; set; }
        public SortDirection Direction { get; set; }
    }

    public class SelectListExpression
    {
        public string FieldName { get; set; }
        public string ValuePrefix { get; set; }
        public SortDirection SortDirection { get; set; }
        public int Start { get; set; }
        public int Limit { get; set; }
        public int Count { get; set; }
        public DialogExpression DialogExpression { get; set; }
    }

    /// <summary>One block of select list values; the next link is set while more values remain.</summary>
    public class SelectListResult
    {
        internal Store Store;
        internal string CabinetId;
        internal SelectListExpression Expression;
        public List<string> Value { get; internal set; }
        public string NextRelationLink { get; internal set; }

        public Task<DeserializedHttpResponse<SelectListResult>> GetSelectListResultFromNextRelationAsync() => Store.Run(() => NextRelationLink == null
            ? throw new HttpClientRequestException(HttpStatusCode.NotFound, "No more values")
            : Store.SelectList(CabinetId, new SelectListExpression
            {
                FieldName = Expression.FieldName, ValuePrefix = Expression.ValuePrefix, SortDirection = Expression.SortDirection,
                Start = Expression.Start + Value.Count, Limit = Expression.Limit, DialogExpression = Expression.DialogExpression
            }));
    }

    /// <summary>One block of hits over a snapshot taken when the query ran.</summary>
    public class DocumentsQueryResult
    {
        internal Store Store;
        internal string CabinetId;
        internal List<int> Hits;
        internal int Start, BlockSize;

        public List<Document> Items { get; set; }
        public Count Count { get; internal set; }
        public string NextRelationLink { get; internal set; }
        public string Title { get; internal set; }
        public DateTime TimeStamp { get; internal set; }

        public Task<DeserializedHttpResponse<DocumentsQueryResult>> GetDocumentsQueryResultFromNextRelationAsync() => Block(NextRelationLink == null ? -1 : Start + BlockSize);
        public Task<DeserializedHttpResponse<DocumentsQueryResult>> GetDocumentsQueryResultFromPrevRelationAsync() => Block(Start == 0 ? -1 : Math.Max(0, Start - BlockSize));
        public Task<DeserializedHttpResponse<DocumentsQueryResult>> GetDocumentsQueryResultFromFirstRelationAsync() => Block(0);
        Task<DeserializedHttpResponse<DocumentsQueryResult>> Block(int start) => Store.Run(() => start < 0
            ? throw new Services.Http.Client.HttpClientRequestException(HttpStatusCode.NotFound, "No such block")
            : Store.Block(CabinetId, Hits, start, BlockSize, TimeStamp));

        /// <summary>Updates the fields of every hit of the query.</summary>
        public Task<DeserializedHttpResponse<BatchUpdateIndexFieldsResult>> PostToBatchUpdateRelationForBatchUpdateIndexFieldsResultAsync(BatchUpdateProcessData data) =>
            Store.Run(() => Store.BatchUpdate(CabinetId, Hits, data));
    }

    public class Count
    {
        public int Value { get; internal set; }
        /// <summary>True while hits remain after this block.</summary>
        public bool HasMore { get; internal set; }
    }

    public class DocumentFlags { public bool IsDBRecord { get; internal set; } }

    public class Document
    {
        internal Store Store;
        internal string CabinetId;
        public int Id { get; internal set; }
        public string Title { get; internal set; }
        public string ContentType { get; internal set; }
        public long FileSize { get; internal set; }
        public int TotalPages { get; internal set; }
        public DocumentFlags Flags { get; internal set; } = new DocumentFlags();
        public DateTime CreatedAt { get; internal set; }
        public bool CreatedAtSpecified { get; internal set; }
        public DateTime LastModified { get; internal set; }
        public bool LastModifiedSpecified { get; internal set; }
        public List<DocumentIndexField> Fields { get; set; } = new List<DocumentIndexField>();
        public List<Section> Sections { get; internal set; } = new List<Section>();
        public string SelfRelationLink { get; internal set; }
        public string SectionsRelationLink { get; internal set; }
        public string FileDownloadRelationLink { get; internal set; }

        public DocumentIndexField this[string fieldName] => Fields.FirstOrDefault(f => f.FieldName == fieldName);

        public Task<DeserializedHttpResponse<Document>> GetDocumentFromSelfRelationAsync() => Store.Run(() => Store.Load(CabinetId, Id));
        public Task<DeserializedHttpResponse<DocumentIndexFields>> PutToFieldsRelationForDocumentIndexFieldsAsync(DocumentIndexFields fields) =>
            Store.Run(() => Store.Update(CabinetId, Id, fields.Field));
        public Task<DeserializedHttpResponse<string>> DeleteSelfRelationAsync() => Store.Run(() => Store.Delete(CabinetId, Id));

        /// <summary>Locks for the interval, or releases with a zero interval; 403 while another lock holds.</summary>
        public string PostToLockRelationForString(LockInfo info) => Store.Lock(CabinetId, Id, TimeSpan.Parse(info.Interval));
        public void DeleteLockRelation() => Store.Lock(CabinetId, Id, TimeSpan.Zero);

        /// <summary>The stored bytes: the one section, or a zip of all sections.</summary>
        public Task<DeserializedHttpResponse<Stream>> PostToFileDownloadRelationForStreamAsync(FileDownload request) => Store.RunDownload(() => Store.Download(CabinetId, Id, null));

        /// <summary>Adds a section with this file.</summary>
        public Task<DeserializedHttpResponse<Section>> PostToSectionsRelationForSectionAsync(IFileUploadInfo file) =>
            Store.Run(() => Store.AddSection(CabinetId, Id, Store.Read(file), file.Name, file.ContentType, null));

        /// <summary>
        /// This stub renders nothing and answers 501, where DocuWare returns a thumbnail image.
        /// </summary>
        public Task<DeserializedHttpResponse<Stream>> GetStreamFromThumbnailRelationAsync() => Store.NotRendered();
    }

    public class DocumentIndexFields { public List<DocumentIndexField> Field { get; set; } }

    public class DocumentIndexFieldKeywords
    {
        public List<string> Keyword { get; set; } = new List<string>();
        public override string ToString() => string.Join(", ", Keyword);
    }

    public class DocumentIndexField
    {
        public string FieldName { get; set; }
        public string FieldLabel { get; set; }
        public object Item { get; set; }
        public ItemChoiceType ItemElementName { get; set; }
        public bool IsNull { get; set; }
    }

    public class Section
    {
        internal Store Store;
        internal string CabinetId;
        internal int DocumentId;
        public string Id { get; internal set; }
        public string ContentType { get; internal set; }
        public long FileSize { get; internal set; }
        public string OriginalFileName { get; internal set; }
        public DateTime ContentModified { get; internal set; }
        public int PageCount { get; internal set; }
        public Pages Pages { get; set; } = new Pages();
        public string FileDownloadRelationLink { get; internal set; }

        /// <summary>Link of the section's content on the connection's HttpClient (GET reads, POST replaces).</summary>
        public string GetContentLink() => $"FileCabinets/{CabinetId}/Sections/{Id}/Content";

        public Task<DeserializedHttpResponse<Section>> GetSectionFromSelfRelationAsync() =>
            Store.Run(() => Store.Load(CabinetId, DocumentId).Sections.First(s => s.Id == Id));
        /// <summary>
        /// The request is ignored here: a PDF target still gives the stored bytes, where DocuWare
        /// converts them.
        /// </summary>
        public Task<DeserializedHttpResponse<Stream>> PostToFileDownloadRelationForStreamAsync(FileDownload request) => Store.RunDownload(() => Store.Download(CabinetId, DocumentId, Id));
        public Task<DeserializedHttpResponse<DocumentTextshot>> GetDocumentTextshotFromTextshotRelationAsync() => Store.Run(() => Store.Textshot(CabinetId, DocumentId, Id));

        /// <summary>Appends a chunk to the section's content.</summary>
        public Task<DeserializedHttpResponse<Section>> PostToChunkRelationForSectionAsync(IFileUploadInfo chunk) =>
            Store.Run(() => Store.AddSection(CabinetId, DocumentId, Store.Read(chunk), null, null, FileMode.Append, Id));
    }

    /// <summary>The full text of a section, page by page.</summary>
    public class DocumentTextshot { public List<string> Pages { get; internal set; } }

    public class Page
    {
        public int PageNum { get; internal set; }
        /// <summary>
        /// As with documents, no page images are rendered; DocuWare returns them.
        /// </summary>
        public Task<DeserializedHttpResponse<Stream>> GetStreamFromThumbnailRelationAsync() => Store.NotRendered();
        public Task<DeserializedHttpResponse<Stream>> GetStreamFromLowQualityImageRelationAsync() => Store.NotRendered();
        public Task<DeserializedHttpResponse<Stream>> GetStreamFromLowQualityImageWithAnnotationRelationAsync() => Store.NotRendered();
        public Task<DeserializedHttpResponse<Page>> GetPageFromSelfRelationAsync() => Task.FromResult(DeserializedHttpResponse<Page>.Ok(this));
    }

    public class LockInfo
    {
        public string Interval { get; set; }
        public string Operation { get; set; }
    }

    public class FileDownload
    {
        public bool AutoPrint { get; set; }
        public bool DirectDownload { get; set; }
        public bool KeepAnnotations { get; set; }
        public List<int> Layers { get; set; }
        public FileDownloadType TargetFileType { get; set; }
    }

    public class BatchUpdateProcess
    {
        public BatchUpdateProcessData Data { get; set; }
        public BatchUpdateDocumentSource Source { get; set; }
    }

    public class BatchUpdateProcessData
    {
        public List<DocumentIndexField> Field { get; set; }
        public bool BreakOnError { get; set; }
        public string StoreDialogId { get; set; }
    }

    public class BatchUpdateDocumentSource { public List<int> Id { get; set; } }

    public class BatchUpdateIndexFieldsResult { }
}
