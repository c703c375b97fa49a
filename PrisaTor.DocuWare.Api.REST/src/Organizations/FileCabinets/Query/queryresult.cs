/*
 * Wraps one page of a server document query and lets callers read its documents, turn them into a
 * DataTable, move to other pages, merge all pages and post batch index-field updates. It keeps two
 * result references: the page it was built with, which Items, Count, Title, TimeStamp, the id
 * lookup and the table read, and a cursor that paging, merging and batch calls read and move.
 * Paging follows the next, previous or first relation link from the cursor and returns a new
 * wrapper around the fetched page. The lookup and the table are built synchronously with async
 * wrappers on Task.Run, while paging, batch and load calls are async with synchronous wrappers
 * that block on the task. Lookup and paging failures are logged through the inherited logger and
 * passed on as ApiException, while table building logs errors and returns what it has.
 */
using DocuWare.Platform.ServerClient;
using DocuWare.Services.Http;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.customs;
using Document = DocuWare.Platform.ServerClient.Document;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.Logging;
using ICabinet = PrisaTor.DocuWare.Api.Organizations.FileCabinets.ICabinet;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Query
{
    /// <summary>
    /// The inherited TraceLogger supplies the Information and Error calls used throughout.
    /// </summary>
    internal class queryresult : TraceLogger, IQueryResult, ILoadable
    {
        /// <summary>
        /// The held page and the cursor start on the same result, so HasMore describes this page
        /// until a paging call moves the cursor. A null result gives empty Items, a zero Count, an
        /// empty Title and no further pages.
        /// </summary>
        public queryresult(DocumentsQueryResult results, ICabinet owner, IRestConnected agent)
        { 
            dwresult = results; 
            current = results;
            Agent = agent;
            cabinet = owner;
        }

        /// <summary>
        /// The page this wrapper reports on; paging calls never replace it.
        /// </summary>
        private DocumentsQueryResult dwresult;
        /// <summary>
        /// Paging cursor: replaced by GetNext, GetPrevious, GetFirst and GetAllResults, and reset
        /// to dwresult by LoadSelfAsync.
        /// </summary>
        private DocumentsQueryResult current;
        private ICabinet cabinet;
        private IRestConnected Agent;
        /// <summary>
        /// Decided only by whether the cursor's next relation link is non-blank; the server's
        /// Count.HasMore flag is only logged. A null cursor gives false.
        /// </summary>
        public bool HasMore
        {
            get
            {
                this.Information("HasMore : current result state == null ? " + (current == null).ToString());
                if (current != null)
                {
                    this.Information("HasMore : current result count hasmore says == " + current.Count.HasMore.ToString());
                    this.Information("HasMore : current result next relation == " + current.NextRelationLink);
                    return (!string.IsNullOrWhiteSpace(current.NextRelationLink));
                }
                return false;
            }
        }
        /// <summary>
        /// Builds a new list of new document wrappers on every read, so changing the returned list
        /// never changes the held page.
        /// </summary>
        public List<IDocument> Items
        {
            get
            {
                List<IDocument> items = new List<IDocument>();
                if (dwresult != null)
                {
                    foreach (Document dwdoc in dwresult.Items)
                    {
                        items.Add(new document(dwdoc,cabinet,Agent));
                    }
                }
                return items;
            }
        }
        /// <summary>
        /// Searches only the held page, not the server, so a document on another page gives null;
        /// the first item with a matching Id wins.
        /// </summary>
        public IDocument FindDocumentById(int id)
        {
            try
            {
                if (dwresult != null)
                {
                    var founddoc = dwresult.Items.FirstOrDefault(m => m.Id == id);
                    if (founddoc != null)
                    {
                        return new document(founddoc, cabinet, Agent);
                    }
                }
                return null;
            }
            catch (AggregateException aex)
            {
                var ex = aex.UnWrap();
                Error(ex);
                // UnWrap is applied before logging, and only the message is passed on in a new
                // ApiException; other exceptions are logged and passed on the same way.
                throw new ApiException(ex.Message);
            }
            catch (Exception e) { Error(e); throw new ApiException(e.Message); }
        }
        /// <summary>
        /// Only moves the in-memory lookup onto the thread pool.
        /// </summary>
        public async Task<IDocument> FindDocumentByIdAsync(int id)
        {
            return await Task.Run(() =>
            {
                return FindDocumentById(id);
            });
        }
        /// <summary>
        /// Items is rebuilt on each read of Count just to get its number of entries.
        /// </summary>
        public ICountPlus Count
        {
            get
            {
                if (dwresult != null)
                {
                    // When the server says more hits remain (HasMore true), the second flag is
                    // true only if fewer items are held than the total and a next link exists.
                    // When the server says none remain, the flag is always false.
                    // For example, a total of 120 with 50 items held and a next link gives (120,
                    // true).
                    return new countplus(dwresult.Count.Value, (dwresult.Count.HasMore) ? (Items.Count < dwresult.Count.Value) && HasMore : false);
                }
                else
                {
                    return new countplus(0, false);
                }
            }
        }
        /// <summary>
        /// An empty string, not null, when no page is held.
        /// </summary>
        public string Title
        {
            get
            {
                return dwresult == null ? "" : dwresult.Title;
            }
        }
        public DateTime TimeStamp
        {
            get
            {
                // DateTime.MinValue stands for no page held.
                return dwresult == null ? DateTime.MinValue : dwresult.TimeStamp;
            }
        }
        /// <summary>
        /// Builds one column per dialog field plus a hidden DWDOCID column, then one row per
        /// document on the held page. A null dialog gives an empty table with no columns. Errors
        /// are logged, not thrown, so a failure partway returns the columns and rows already added.
        /// </summary>
        public DataTable ToDataTable(IDialog resultdialog)
        {
            DataTable table = new DataTable();
            try
            {
                if (resultdialog != null)
                {
                    // An unloaded dialog is loaded first so that its Fields can be read.
                    if (!resultdialog.IsLoaded)
                    {
                        resultdialog.LoadSelf();
                    }

                    // The id column is added first and hidden, so each row can be traced back to
                    // its document while XML written from the table leaves it out.
                    table.Columns.Add(new DataColumn("DWDOCID", typeof(int))
                    {                        
                        ColumnMapping = MappingType.Hidden
                    });

                    foreach (IDialogField field in resultdialog.Fields)
                    {
                        // A dialog field named DWDOCID in any casing is skipped because that
                        // column already exists, and adding it again would throw a
                        // DuplicateNameException.
                        bool addcolumn = !field.DbName.Equals("DWDOCID", StringComparison.OrdinalIgnoreCase);

                        if (addcolumn)
                        {
                            Type columntype = typeof(string);

                            // Only Date and DateTime fields get a typed column; every other field
                            // type, numeric ones included, is stored as text.
                            switch (field.FieldType)
                            {
                                case FieldType.Date:
                                case FieldType.DateTime:
                                    columntype = typeof(DateTime);
                                    break;
                                default:
                                    columntype = typeof(string);
                                    break;
                            }

                            // Invisible dialog fields still get a column, mapped as hidden, so
                            // their values are filled but left out of XML output.
                            table.Columns.Add(new DataColumn(field.DbName, columntype)
                            {
                                Caption = field.DisplayName,
                                ColumnMapping = field.Visible ? MappingType.Element : MappingType.Hidden
                            });
                        }
                    }

                    foreach (Document document in dwresult.Items)
                    {
                        DataRow NewRow = table.NewRow();
                        // The id is set even when the dialog has no field of that name, because
                        // the column was always added above.
                        NewRow["DWDOCID"] = document.Id;

                        if (document.Fields != null)
                        {
                            foreach (DocumentIndexField field in document.Fields)
                            {
                                try
                                {
                                    // Index fields with no matching dialog column are dropped.
                                    if (table.Columns.Contains(field.FieldName))
                                    {
                                        if (!field.IsNull)
                                        {
                                            if (field.ItemElementName == ItemChoiceType.DateTime || field.ItemElementName == ItemChoiceType.Date)
                                            {
                                                // The value is written into the DateTime column as
                                                // is, so the time part is kept.
                                                NewRow[field.FieldName] = (DateTime)field.Item;
                                            }
                                            else
                                            {
                                                // Values are stored through ToString, so numbers
                                                // follow the current culture's formatting.
                                                NewRow[field.FieldName] = field.Item.ToString();
                                            }
                                        }
                                        else
                                        {
                                            // A null index value is stored as DBNull so the cell
                                            // reads as empty in the table.
                                            NewRow[field.FieldName] = DBNull.Value;
                                        }
                                    }
                                }
                                catch (Exception err)
                                {
                                    // A value that cannot be written, such as a date item that is
                                    // not a DateTime, is logged and skipped, costing only that
                                    // cell and not the whole row.
                                    Error(err);
                                    continue;
                                }
                            }
                        }
                        table.Rows.Add(NewRow);
                    }
                }
                
            }
            catch (AggregateException aex)
            {
                var ex = aex.UnWrap();
                Error(ex);
            }
            catch (Exception e)
            {
                Error(e);
            }
            return table;
        }
        /// <summary>
        /// Only moves the synchronous build onto the thread pool.
        /// </summary>
        public async Task<DataTable> ToDataTableAsync(IDialog resultdialog)
        {
            return await Task.Run(()=>
            {
                return ToDataTable(resultdialog);
            });            
        }
        /// <summary>
        /// Blocks the caller until every page is fetched; running the async method inside Task.Run
        /// keeps its continuations off the caller's synchronization context.
        /// </summary>
        public IQueryResult GetAllResults()
        {
            return Task.Run(async()=>
            {
                return await GetAllResultsAsync();
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Starts from the cursor, not from the first page, so after one GetNext call only that
        /// page and the ones after it are merged.
        /// </summary>
        public async Task<IQueryResult> GetAllResultsAsync()
        {
            try
            {
                return await Task.Run(async () =>
                {
                    // resultsall is the cursor's own page object, so the merge writes into it
                    // rather than into a copy; with an unmoved cursor that is the held page
                    // itself.
                    DocumentsQueryResult resultsall = this.current;
                    if (this.current != null)
                    {
                        try
                        {
                            // The loop ends when the newest page has no next link; pages of 50, 50
                            // and 20 take two requests and give 120 items.
                            while (this.HasMore)
                            {
                                DeserializedHttpResponse<DocumentsQueryResult> resp = await this.current.GetDocumentsQueryResultFromNextRelationAsync();
                                // A failed response throws, with or without an Exception of its
                                // own, so the same request is never sent again.
                                if (resp.IsSuccessStatusCode)
                                {
                                    DocumentsQueryResult nextresult = resp.Content;
                                    // Union keeps the order of the earlier items, appends the new
                                    // page's items and leaves out any it judges equal to ones
                                    // already held.
                                    resultsall.Items = resultsall.Items.Union(nextresult.Items).ToList();
                                    // Moving this wrapper's own cursor means that, after the
                                    // merge, its HasMore also reports no further pages.
                                    this.current = nextresult;
                                }
                                else if (resp.Exception != null)
                                {
                                    throw resp.Exception;
                                }
                                else
                                {
                                    throw new ApiException("Unable to retrieve results. statuscode: [" + resp.StatusCode.ToString() + "]");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A paging error is logged and passed on, so a partial result is never
                            // returned as if it were complete.
                            this.Error(ex);
                            throw;
                        }
                    }

                    // The merged wrapper's held page is the cursor page that now carries all
                    // merged items.
                    queryresult merged = new queryresult(resultsall, this.cabinet, this.Agent);
                    // The merged result's cursor sits on the last page fetched, so HasMore and
                    // Count show that no further pages remain.
                    merged.current = this.current;
                    return merged;
                });
            }
            catch (AggregateException aex)
            {
                var ex = aex.UnWrap();
                Error(ex);
                throw new ApiException(ex.Message);
            }
            catch (Exception e)
            {
                Error(e);
                throw new ApiException(e.Message);
            }
        }
        public IQueryResult GetNext()
        {
            return Task.Run(async() => {
                return await GetNextAsync();
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Fetches the page after the cursor, moves this wrapper's cursor to it and returns a new
        /// wrapper around that page.
        /// </summary>
        public async Task<IQueryResult> GetNextAsync()
        {
            try
            {
                return await Task.Run(async () =>
                {
                    if (this.current != null)
                    {
                        DeserializedHttpResponse<DocumentsQueryResult> resp = await this.current.GetDocumentsQueryResultFromNextRelationAsync();
                        // The response is stored as the cursor, so this wrapper and the new one
                        // both point at the fetched page.
                        this.current = resp;
                        if (this.current != null)
                        {
                            return new queryresult(this.current,this.cabinet,this.Agent);
                        }
                    }
                    // Unlike GetPrevious and GetFirst, which return this wrapper when there is no
                    // cursor, this returns null.
                    return null;
                });
            }
            catch (AggregateException aex)
            {
                var ex = aex.UnWrap();
                Error(ex);
                throw new ApiException(ex.Message);
            }
            catch (Exception e)
            {
                Error(e);
                throw new ApiException(e.Message);
            }
        }
        public IQueryResult GetPrevious()
        {
            return Task.Run(async () => {
                return await GetPreviousAsync();
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Follows the previous relation link from the cursor and moves this wrapper's cursor to
        /// the fetched page, like GetNextAsync.
        /// </summary>
        public async Task<IQueryResult> GetPreviousAsync()
        {
            try
            {
                return await Task.Run(async () =>
                {
                    if (this.current != null)
                    {
                        DeserializedHttpResponse<DocumentsQueryResult> resp = await this.current.GetDocumentsQueryResultFromPrevRelationAsync();
                        this.current = resp;
                        if (this.current != null)
                        {
                            return new queryresult(this.current,this.cabinet, this.Agent);
                        }
                    }
                    // With no cursor, this same wrapper is returned instead of null.
                    return this;
                });
            }
            catch (AggregateException aex)
            {
                var ex = aex.UnWrap();
                Error(ex);
                throw new ApiException(ex.Message);
            }
            catch (Exception e)
            {
                Error(e);
                throw new ApiException(e.Message);
            }
        }
        public IQueryResult GetFirst()
        {
            return Task.Run(async () => {
                return await GetFirstAsync();
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Follows the first relation link, so calling it after several GetNext calls puts this
        /// wrapper's cursor back on the first page.
        /// </summary>
        public async Task<IQueryResult> GetFirstAsync()
        {
            try
            {
                return await Task.Run(async () =>
                {
                    if (this.current != null)
                    {
                        DeserializedHttpResponse<DocumentsQueryResult> resp = await this.current.GetDocumentsQueryResultFromFirstRelationAsync();
                        this.current = resp;
                        if (this.current != null)
                        {
                            return new queryresult(this.current,this.cabinet,this.Agent);
                        }
                    }
                    return this;
                });
            }
            catch (AggregateException aex)
            {
                var ex = aex.UnWrap();
                Error(ex);
                throw new ApiException(ex.Message);
            }
            catch (Exception e)
            {
                Error(e);
                throw new ApiException(e.Message);
            }
        }
        /// <summary>
        /// Batch size is the server's total hit count when a cursor exists, else 50; a query with
        /// 120 hits gives a batch size of 120.
        /// </summary>
        public IBatchUpdateProcess CreateBatchUpdateRequest()
        {
            return new batchupdateprocess(this)
            {
                Data = new batchupdateprocessdata()
                {
                    BatchSize = (current!=null)?current.Count.Value:50
                }
            };
        }
        public IBatchUpdateResults BatchUpdateIndexFields(IBatchUpdateProcessData request)
        {
            return Task.Run(async()=>
            {
                return await this.BatchUpdateIndexFieldsAsync(request);
            }).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Posts the request, converted by ToBatchUpdateProcessData, to the batch-update relation
        /// of the cursor's page; nothing is sent when there is no cursor.
        /// </summary>
        public async Task<IBatchUpdateResults> BatchUpdateIndexFieldsAsync(IBatchUpdateProcessData request)
        {
            try
            {
                return await Task.Run<IBatchUpdateResults>(async()=>
                {
                    if (this.current != null)
                    {                        
                        await this.current.PostToBatchUpdateRelationForBatchUpdateIndexFieldsResultAsync(request.ToBatchUpdateProcessData());
                    }
                    return null;
                });
            }
            catch (AggregateException aex)
            {
                var ex = aex.UnWrap();
                Error(ex);
                throw new ApiException(ex.Message);
            }
            catch (Exception e)
            {
                Error(e);
                throw new ApiException(e.Message);
            }
        }
        /// <summary>
        /// Set only by LoadSelfAsync; the constructor leaves it false.
        /// </summary>
        public bool IsLoaded { get; private set; }
        /// <summary>
        /// Blocks with Wait, so any failure reaches the caller wrapped in an AggregateException.
        /// </summary>
        public void LoadSelf()
        {
            Task.Run(async () =>
            {
                await this.LoadSelfAsync();
            }).Wait();
        }
        /// <summary>
        /// Makes no server call: it puts the cursor back on the held page, undoing any paging, and
        /// marks the wrapper loaded.
        /// </summary>
        public async Task LoadSelfAsync()
        {
            await Task.Run(() =>
            {
                this.current = dwresult;
                this.IsLoaded = true;
            });
        }
    }
}
