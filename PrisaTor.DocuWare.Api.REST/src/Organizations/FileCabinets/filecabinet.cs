/*
 * Wraps a DocuWare Platform FileCabinet object together with an IRestConnected agent and exposes
 * it through the ICabinet and ILoadable interfaces. Simple properties read straight from the
 * wrapped cabinet and fall back to a fixed default when it is null. The dialog and query methods
 * follow the cabinet's REST relations, filter the returned DialogInfo list by dialog type, and
 * wrap each match in a dialog or queryresult that receives this cabinet and the same agent. Most
 * blocking methods run their async counterpart on a thread-pool task and wait for it. The async
 * methods and PutBatchUpdate share one error pattern: an AggregateException is unwrapped and
 * rethrown, and any other exception is logged through the inherited Error method and rethrown as
 * an ApiException with the same message. LoadSelf or LoadSelfAsync replaces the wrapped cabinet
 * with the server's copy and sets IsLoaded, so values read before loading come from whatever
 * object the constructor received.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using DocuWare.Platform.ServerClient;
using DocuWare.Services.Http;
using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Query;
using PrisaTor.Logging;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets
{
    partial class filecabinet : TraceLogger, ICabinet, ILoadable
    {

        /// <summary>
        /// The wrapped server-side cabinet, internal so other types in the assembly can reach it.
        /// It may be null: the properties then return defaults, and the dialog and query methods
        /// return empty lists or null instead of calling the server. LoadSelfAsync overwrites it
        /// with the object the server returns.
        /// </summary>
        internal FileCabinet _dwcab;
        /// <summary>
        /// Passed unchanged into every cabinetfield, dialog and queryresult created here, so all of
        /// them reach the server through the same connection.
        /// </summary>
        IRestConnected Agent;

        /// <summary>
        /// Stores both arguments without checking them. IsLoaded stays false here, even when cab is
        /// already a complete object, until LoadSelf or LoadSelfAsync succeeds.
        /// </summary>
        public filecabinet(FileCabinet cab, IRestConnected agent)
        {
            _dwcab = cab;
            Agent = agent;
        }

        /// <summary>
        /// The cabinet's internal identifier.
        /// </summary>
        public string Id
        {
            get
            {
                // With no wrapped cabinet, an empty string is returned instead of dereferencing
                // null. Name and Color below use the same fallback.
                if (_dwcab == null)
                {
                    return "";
                }
                return _dwcab.Id;
            }
        }

        /// <summary>
        /// The cabinet's name.
        /// </summary>
        public string Name
        {
            get
            {
                if (_dwcab == null)
                {
                    return "";
                }
                return _dwcab.Name;
            }
        }

        /// <summary>
        /// Color of Label in Web Client. (ARGB)
        /// </summary>
        public string Color
        {
            get
            {
                if (_dwcab == null)
                {
                    return "";
                }
                return _dwcab.Color;
            }
        }

        /// <summary>
        /// Indicates whether this is the default cabinet.
        /// </summary>
        /// <value>
        /// The default.
        /// </value>
        public bool Default
        {
            get
            {
                // False is the fallback, so an unloaded wrapper never reports itself as the
                // default cabinet.
                if (_dwcab == null)
                {
                    return false;
                }
                return _dwcab.Default;
            }
        }

        /// <summary>
        /// Builds a new list of cabinetfield wrappers on every read, one per FileCabinetField, each
        /// sharing Agent. Adding to or removing from the returned list does not change the cabinet.
        /// A missing cabinet or a null field collection yields an empty list rather than null.
        /// </summary>
        public List<ICabinetField> Fields
        {
            get
            {
                List<ICabinetField> Results = new List<ICabinetField>();
                if (_dwcab != null)
                {
                    if (_dwcab.Fields != null)
                    {
                        foreach (FileCabinetField fld in _dwcab.Fields)
                        {
                            Results.Add(new Metadata.cabinetfield(fld, Agent));
                        }
                    }
                }
                return Results;
            }
        }

        /// <summary>
        /// flag for Use only uppercase letters for fast search
        /// </summary>
        public bool AddIndexEntriesUpperCase
        {
            get
            {
                // Unlike the other flags, this one falls back to true when no cabinet is wrapped.
                if (_dwcab == null)
                {
                    return true;
                }
                return _dwcab.AddIndexEntriesInUpperCase;
            }
        }

        public bool Usable
        {
            get
            {
                // An absent cabinet is reported as not usable.
                if (_dwcab == null)
                {
                    return false;
                }
                return _dwcab.Usable;
            }
        }

        public List<Right> Rights
        {
            get
            {
                return new List<Right>();

            }
        }



        /// <summary>
        /// Runs GetSelectListAsync on a thread-pool task and blocks until it finishes.
        /// GetAwaiter().GetResult() rethrows the task's own exception rather than an
        /// AggregateException. The other blocking dialog, select-list and query methods below
        /// follow the same pattern.
        /// </summary>
        public ISelectList GetSelectList(SelectListRequest request)
        {
            return System.Threading.Tasks.Task.Run(async () =>
            {

                return await GetSelectListAsync(request);
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Blocking form of GetSelectiveSelectListAsync, using the same thread-pool wait.
        /// </summary>
        public ISelectList GetSelectiveSelectList(SelectiveSelectListRequest request)
        {
            return System.Threading.Tasks.Task.Run(async () =>
            {

                return await GetSelectiveSelectListAsync(request);
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Blocks on GetSearchDialogsAsync, so any ApiException it raises reaches the caller as is.
        /// </summary>
        public List<IDialog> GetSearchDialogs()
        {
            return System.Threading.Tasks.Task.Run(async () =>
            {

                return await GetSearchDialogsAsync();
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reads the dialog list from the cabinet's searches relation, keeps only entries whose
        /// Type is Search, and wraps each one in a dialog bound to this cabinet and Agent. With no
        /// cabinet the result is an empty list and no request is sent. A non-success HTTP status
        /// throws.
        /// </summary>
        public async Task<List<IDialog>> GetSearchDialogsAsync()
        {
            try
            {
                // The REST call and the filtering run inside Task.Run on a thread-pool thread.
                // Awaiting that task rethrows the inner exception itself, which the handlers below
                // then process.
                return await System.Threading.Tasks.Task.Run(async () =>
                {
                    List<IDialog> dialogs = new List<IDialog>();
                    if (_dwcab != null)
                    {

                        DeserializedHttpResponse<DialogInfos> rslt = await _dwcab.GetDialogInfosFromSearchesRelationAsync();
                        if (rslt.IsSuccessStatusCode)
                        {
                            foreach (DialogInfo dialogInfo in rslt.Content.Dialog.Where(m => m.Type == global::DocuWare.Platform.ServerClient.DialogTypes.Search))
                            {
                                dialogs.Add(new PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Dialogs.dialog(dialogInfo, this, Agent));
                            }

                        }
                        else
                        {
                            // This ApiException is caught by the general handler below, logged,
                            // and replaced by a new ApiException carrying the same message.
                            throw new ApiException("Unable to retrieve search dialogs. statuscode: [" + rslt.StatusCode + "]");
                        }

                    }
                    return dialogs;
                });

            }
            catch (AggregateException aex)
            {
                // The exception returned by UnWrap is thrown in place of the aggregate. This path
                // skips the Error log that the general handler writes.
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                // The original exception is logged here because the ApiException thrown next
                // carries only its message.
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// Blocking form of GetSearchDialogAsync; it can return null just as the async version
        /// does.
        /// </summary>
        public IDialog GetSearchDialog(string id)
        {

            return System.Threading.Tasks.Task.Run(async () =>
            {

                    return await GetSearchDialogAsync(id);
            }).GetAwaiter().GetResult();

        }

        /// <summary>
        /// Fetches the whole searches list again on every call and picks the first Search entry
        /// whose Id equals id, using ordinal, case-sensitive string comparison. For example, id
        /// "abc" does not match an entry whose Id is "ABC". It returns null both when no cabinet is
        /// wrapped and when nothing matches, so callers must check for null. Only a failed HTTP
        /// status throws.
        /// </summary>
        public async Task<IDialog> GetSearchDialogAsync(string id)
        {
            try
            {
                return await System.Threading.Tasks.Task.Run(async () =>
                {
                    IDialog dialog = null;
                    if (_dwcab != null)
                    {

                        DeserializedHttpResponse<DialogInfos> rslt = await _dwcab.GetDialogInfosFromSearchesRelationAsync();
                        if (rslt.IsSuccessStatusCode)
                        {
                            DialogInfo dialogInfo = rslt.Content.Dialog.Where(m => m.Type == global::DocuWare.Platform.ServerClient.DialogTypes.Search && m.Id == id).FirstOrDefault();
                            if (dialogInfo != null)
                            {
                                dialog = new PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Dialogs.dialog(dialogInfo, this, Agent);
                            }
                        }
                        else
                        {
                            throw new ApiException("Unable to retrieve search dialog with id: " + id + ". statuscode: [" + rslt.StatusCode + "]");
                        }

                    }
                    return dialog;
                });

            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }


        /// <summary>
        /// Blocking form of GetInfoDialogsAsync.
        /// </summary>
        public List<IDialog> GetInfoDialogs()
        {
            return System.Threading.Tasks.Task.Run(async () =>
            {

                return await GetInfoDialogsAsync();
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Uses the dialogs relation, not the searches relation, and keeps only InfoDialog entries.
        /// GetResultDialogsAsync reads the same relation but keeps ResultList entries, so the two
        /// lists never share an entry.
        /// </summary>
        public async Task<List<IDialog>> GetInfoDialogsAsync()
        {
            try
            {
                return await System.Threading.Tasks.Task.Run(async () =>
                {
                    List<IDialog> dialogs = new List<IDialog>();
                    if (_dwcab != null)
                    {

                        DeserializedHttpResponse<DialogInfos> rslt = await _dwcab.GetDialogInfosFromDialogsRelationAsync();
                        if (rslt.IsSuccessStatusCode)
                        {
                            foreach (DialogInfo dialogInfo in rslt.Content.Dialog.Where(m => m.Type == global::DocuWare.Platform.ServerClient.DialogTypes.InfoDialog))
                            {
                                dialogs.Add(new PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Dialogs.dialog(dialogInfo, this, Agent));
                            }

                        }
                        else
                        {
                            throw new ApiException("Unable to retrieve info dialogs. statuscode: [" + rslt.StatusCode + "]");
                        }

                    }
                    return dialogs;
                });

            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// Blocking form of GetInfoDialogAsync; it returns null when no info dialog has that id.
        /// </summary>
        public IDialog GetInfoDialog(string id)
        {


            return System.Threading.Tasks.Task.Run(async () =>
            {
                    return await GetInfoDialogAsync(id);
            }).GetAwaiter().GetResult();

        }

        /// <summary>
        /// Same lookup as GetSearchDialogAsync, but against the dialogs relation with type
        /// InfoDialog. A search or result-list dialog with the same id is not returned here.
        /// </summary>
        public async Task<IDialog> GetInfoDialogAsync(string id)
        {
            try
            {
                return await System.Threading.Tasks.Task.Run(async () =>
                {
                    IDialog dialog = null;
                    if (_dwcab != null)
                    {

                        DeserializedHttpResponse<DialogInfos> rslt = await _dwcab.GetDialogInfosFromDialogsRelationAsync();
                        if (rslt.IsSuccessStatusCode)
                        {
                            DialogInfo dialogInfo = rslt.Content.Dialog.Where(m => m.Type == global::DocuWare.Platform.ServerClient.DialogTypes.InfoDialog && m.Id == id).FirstOrDefault();
                            if (dialogInfo != null)
                            {
                                dialog = new PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Dialogs.dialog(dialogInfo, this, Agent);
                            }
                        }
                        else
                        {
                            throw new ApiException("Unable to retrieve info dialog with id: " + id + ". statuscode: [" + rslt.StatusCode + "]");
                        }

                    }
                    return dialog;
                });

            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// Blocking form of GetResultDialogsAsync.
        /// </summary>
        public List<IDialog> GetResultDialogs()
        {
            return System.Threading.Tasks.Task.Run(async () =>
            {

                return await GetResultDialogsAsync();
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Collects ResultList dialogs from the dialogs relation. An empty list means either no
        /// cabinet is wrapped or the server listed none of that type.
        /// </summary>
        public async Task<List<IDialog>> GetResultDialogsAsync()
        {
            try
            {
                return await System.Threading.Tasks.Task.Run(async () =>
                {
                    List<IDialog> dialogs = new List<IDialog>();
                    if (_dwcab != null)
                    {

                        DeserializedHttpResponse<DialogInfos> rslt = await _dwcab.GetDialogInfosFromDialogsRelationAsync();
                        if (rslt.IsSuccessStatusCode)
                        {
                            foreach (DialogInfo dialogInfo in rslt.Content.Dialog.Where(m => m.Type == global::DocuWare.Platform.ServerClient.DialogTypes.ResultList))
                            {
                                dialogs.Add(new PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Dialogs.dialog(dialogInfo, this, Agent));
                            }
                        }
                        else
                        {
                            throw new ApiException("Unable to retrieve store dialogs. statuscode: [" + rslt.StatusCode + "]");
                        }

                    }
                    return dialogs;
                });

            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// Blocking form of GetResultDialogAsync.
        /// </summary>
        public IDialog GetResultDialog(string id)
        {


            return System.Threading.Tasks.Task.Run(async () =>
            {

                    return await GetResultDialogAsync(id);
            }).GetAwaiter().GetResult();

        }

        /// <summary>
        /// Looks up one ResultList dialog by exact id in a freshly fetched dialogs list. It returns
        /// null when none matches and throws only on a non-success status.
        /// </summary>
        public async Task<IDialog> GetResultDialogAsync(string id)
        {
            try
            {
                return await System.Threading.Tasks.Task.Run(async () =>
                {
                    IDialog dialog = null;
                    if (_dwcab != null)
                    {

                        DeserializedHttpResponse<DialogInfos> rslt = await _dwcab.GetDialogInfosFromDialogsRelationAsync();
                        if (rslt.IsSuccessStatusCode)
                        {
                            DialogInfo dialogInfo = rslt.Content.Dialog.Where(m => m.Type == global::DocuWare.Platform.ServerClient.DialogTypes.ResultList && m.Id == id).FirstOrDefault();
                            if (dialogInfo != null)
                            {
                                dialog = new PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Dialogs.dialog(dialogInfo, this, Agent);
                            }
                        }
                        else
                        {
                            throw new ApiException("Unable to retrieve store dialog with id: " + id + ". statuscode: [" + rslt.StatusCode + "]");
                        }


                    }
                    return dialog;
                });

            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// Blocking form of GetStoreDialogsAsync.
        /// </summary>
        public List<IStoreDialog> GetStoreDialogs()
        {
            return System.Threading.Tasks.Task.Run(async () =>
            {

                return await GetStoreDialogsAsync();
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reads the stores relation and keeps Store entries. Each dialog wrapper is added to a
        /// List&lt;IStoreDialog&gt;, so the same dialog type serves as both IDialog and
        /// IStoreDialog.
        /// </summary>
        public async Task<List<IStoreDialog>> GetStoreDialogsAsync()
        {
            try
            {
                return await System.Threading.Tasks.Task.Run(async () =>
                {
                    List<IStoreDialog> dialogs = new List<IStoreDialog>();
                    if (_dwcab != null)
                    {

                        DeserializedHttpResponse<DialogInfos> rslt = await _dwcab.GetDialogInfosFromStoresRelationAsync();
                        if (rslt.IsSuccessStatusCode)
                        {
                            foreach (DialogInfo dialogInfo in rslt.Content.Dialog.Where(m => m.Type == global::DocuWare.Platform.ServerClient.DialogTypes.Store))
                            {
                                dialogs.Add(new PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Dialogs.dialog(dialogInfo, this, Agent));
                            }

                        }
                        else
                        {
                            throw new ApiException("Unable to retrieve store dialogs. statuscode: [" + rslt.StatusCode + "]");
                        }


                    }
                    return dialogs;
                });

            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// Blocking form of GetStoreDialogAsync.
        /// </summary>
        public IStoreDialog GetStoreDialog(string id)
        {


            return System.Threading.Tasks.Task.Run(async () =>
            {

                    return await GetStoreDialogAsync(id);
            }).GetAwaiter().GetResult();

        }

        /// <summary>
        /// Finds one Store dialog by exact, case-sensitive id in a freshly fetched stores list. It
        /// returns null when no cabinet is wrapped or no entry matches.
        /// </summary>
        public async Task<IStoreDialog> GetStoreDialogAsync(string id)
        {
            try
            {
                return await System.Threading.Tasks.Task.Run(async () =>
                {
                    IStoreDialog dialog = null;
                    if (_dwcab != null)
                    {

                        DeserializedHttpResponse<DialogInfos> rslt = await _dwcab.GetDialogInfosFromStoresRelationAsync();
                        if (rslt.IsSuccessStatusCode)
                        {
                            DialogInfo dialogInfo = rslt.Content.Dialog.Where(m => m.Type == global::DocuWare.Platform.ServerClient.DialogTypes.Store && m.Id == id).FirstOrDefault();
                            if (dialogInfo != null)
                            {
                                dialog = new PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Dialogs.dialog(dialogInfo, this, Agent);
                            }
                        }
                        else
                        {
                            throw new ApiException("Unable to retrieve store dialog with id: " + id + ". statuscode: [" + rslt.StatusCode + "]");
                        }


                    }
                    return dialog;
                });

            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// Blocks on GetQueryResultsAsync; it returns null when no cabinet is wrapped.
        /// </summary>
        public IQueryResult GetQueryResults()
        {

            return System.Threading.Tasks.Task.Run(async () =>
            {

                    return await GetQueryResultsAsync();
            }).GetAwaiter().GetResult();

        }

        /// <summary>
        /// Follows the cabinet's documents relation and wraps the returned DocumentsQueryResult in
        /// a queryresult tied to this cabinet and Agent. It writes two Information log lines before
        /// the request, returns null when no cabinet is wrapped, and throws on a non-success
        /// status.
        /// </summary>
        public async Task<IQueryResult> GetQueryResultsAsync()
        {
            try
            {
                return await System.Threading.Tasks.Task.Run(async () =>
                {
                    Information("Running query for cabinet");
                    Information("Check if cabinet loaded? " + (_dwcab != null));
                    if (_dwcab != null)
                    {

                        DeserializedHttpResponse<global::DocuWare.Platform.ServerClient.DocumentsQueryResult> rsp = await _dwcab.GetDocumentsQueryResultFromDocumentsRelationAsync();
                        if (rsp.IsSuccessStatusCode)
                        {
                            return new queryresult(rsp.Content, this, Agent);
                        }
                        else
                        {
                            throw new ApiException("Unable to retrieve file cabinet. statuscode: [" + rsp.StatusCode + "]");
                        }


                    }
                    return null;
                });

            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// LoadSelfAsync sets this to true only after a successful reply. A later failed load
        /// throws before that assignment and leaves the earlier value in place.
        /// </summary>
        public bool IsLoaded
        {
            get; private set;
        }

        /// <summary>
        /// Blocks with Wait(), which wraps any failure from LoadSelfAsync in an AggregateException.
        /// The other blocking methods use GetAwaiter().GetResult(), which does not wrap.
        /// </summary>
        public void LoadSelf()
        {
            System.Threading.Tasks.Task.Run(async () =>
            {
                await LoadSelfAsync();
            }).Wait();
        }

        /// <summary>
        /// Requests the cabinet through its own self relation and, on success, replaces _dwcab with
        /// the returned object, so the properties and Fields reflect the server's record
        /// afterwards. _dwcab is dereferenced without a null check, so with no cabinet the call
        /// fails, is logged, and surfaces as an ApiException.
        /// </summary>
        public async Task LoadSelfAsync()
        {
            try
            {
                await System.Threading.Tasks.Task.Run(async () =>
                {
                    Information("Loading organization from self relation");
                    DeserializedHttpResponse<FileCabinet> response = await _dwcab.GetFileCabinetFromSelfRelationAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        // Later dialog and query calls use the new object's relations, because
                        // they all go through _dwcab.
                        _dwcab = response.Content;
                    }
                    else
                    {
                        throw new ApiException("Unable to retrieve file cabinet. statuscode: [" + response.StatusCode + "]");
                    }

                    // This line is reached only after _dwcab has been replaced, because the
                    // failure branch throws first.
                    IsLoaded = true;
                });

            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        /// <summary>
        /// Gives the cabinet name for display and logging, or a fixed marker when nothing is
        /// wrapped, so formatting an unloaded wrapper does not throw.
        /// </summary>
        public override string ToString()
        {
            if (_dwcab == null)
            {
                return "[null:ICabinet]";
            }
            return _dwcab.Name;
        }


        /// <summary>
        /// Converts the request with ToBatchUpdateProcess and posts it to the cabinet's batch
        /// update relation, blocking the calling thread until the post completes. A null request or
        /// a null cabinet fails there and is logged and rethrown as an ApiException by the handler
        /// below.
        /// </summary>
        public IBatchUpdateResults PutBatchUpdate(IBatchUpdateProcess request)
        {
            try
            {
                // The conversion runs before the post starts, so any exception it raises goes
                // through the same handlers as a failed request.
                _dwcab.PostToBatchUpdateRelationForBatchUpdateIndexFieldsResultAsync(request.ToBatchUpdateProcess()).GetAwaiter().GetResult();


            }
            catch (AggregateException aex)
            {
                throw aex.UnWrap();
            }
            catch (System.Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Runs the blocking PutBatchUpdate on a thread-pool task, so the post happens there while
        /// the caller awaits. Exceptions come back through await unwrapped.
        /// </summary>
        public async Task<IBatchUpdateResults> PutBatchUpdateAsync(IBatchUpdateProcess request)
        {
            return await System.Threading.Tasks.Task.Run(() =>
            {
                return PutBatchUpdate(request);
            });
        }

        /// <summary>
        /// Returns a new batchupdateprocess built with its parameterless constructor. Because it is
        /// an IBatchUpdateProcess, it can be passed to PutBatchUpdate or PutBatchUpdateAsync.
        /// </summary>
        public IBatchUpdateProcess CreateBatchUpdate()
        {
            return new batchupdateprocess();
        }
    }
}
