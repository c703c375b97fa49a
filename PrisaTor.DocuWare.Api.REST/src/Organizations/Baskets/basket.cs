/*
 * Adapts a platform FileCabinet object that represents a basket to the library's IBasket and
 * ILoadable interfaces. Property getters read straight from the wrapped object and return an empty
 * string or false while it is null. LoadSelfAsync replaces the wrapped object with the copy
 * fetched through its self relation and sets IsLoaded only on success; LoadSelf blocks on that
 * call. Failures are logged through the TraceLogger base and rethrown as ApiException.
 */
using DocuWare.Platform.ServerClient;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using PrisaTor.DocuWare.Api.Security;
using PrisaTor.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace PrisaTor.DocuWare.Api.REST.Organizations.Baskets
{
    internal class basket : TraceLogger, PrisaTor.DocuWare.Api.Organizations.Baskets.IBasket, PrisaTor.DocuWare.Api.customs.ILoadable
    {
        #region Privates

        /// <summary>
        /// The wrapped platform object; a successful load replaces it with the server's copy.
        /// </summary>
        private global::DocuWare.Platform.ServerClient.FileCabinet _dwcab;
        private IRestConnected Agent;

        #endregion Privates

        #region Constructors

        public basket(global::DocuWare.Platform.ServerClient.FileCabinet basket, IRestConnected agent)
        {
            this._dwcab = basket;
            this.Agent = agent;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Each getter yields "" or false while the wrapped object is null instead of throwing.
        /// </summary>
        public string Id { get { if (_dwcab == null) return ""; else return _dwcab.Id; } }
        public string Name { get { if (_dwcab == null) return ""; else return _dwcab.Name; } }
        public string AssignedCabinetId { get { if (_dwcab == null) return ""; else return _dwcab.AssignedCabinetId; } }
        public string Color { get { if (_dwcab == null) return ""; else return _dwcab.Color; } }
        public bool Default { get { if (_dwcab == null) return false; else return _dwcab.Default; } }
        public List<PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata.ICabinetField> Fields { get { throw new NotImplementedException(); } }
        public bool Usable { get { if (_dwcab == null) return false; else return _dwcab.Usable; } }
        public List<Right> Rights { get { throw new NotImplementedException(); } }

        #endregion Public Properties

        #region Public Methods

        public List<IDocument> GetDocuments()
        {
            throw new NotImplementedException();
        }

        public async Task<List<IDocument>> GetDocumentsAsync()
        {
            throw new NotImplementedException();
        }

        public IDocument CreateDocument()
        {
            throw new NotImplementedException();
        }

        public IDocument GetDocument(int docid)
        {
            throw new NotImplementedException();
        }

        public async Task<IDocument> GetDocumentAsync(int docid)
        {
            throw new NotImplementedException();
        }

        public int StoreDocumentToCabinet(IDocument document)
        {
            throw new NotImplementedException();
        }

        public async Task<int> StoreDocumentToCabinetAsync(IDocument document)
        {
            throw new NotImplementedException();
        }

        public int ImportDocuments(string[] files)
        {
            throw new NotImplementedException();
        }

        public Task<int> ImportDocumentsAsync(string[] files)
        {
            throw new NotImplementedException();
        }

        public int ImportDocuments(IIndexField[] IndexData, string[] files)
        {
            throw new NotImplementedException();
        }

        public async Task<int> ImportDocumentsAsync(IIndexField[] IndexData, string[] files)
        {
            throw new NotImplementedException();
        }



        public bool IsLoaded { get; private set; }

        public void LoadSelf()
        {
            // Runs the async load on the thread pool and blocks until it ends; Task.Wait reports
            // any failure wrapped in an AggregateException.
            Task.Run(async () =>
            {
                await LoadSelfAsync();
            }).Wait();
        }

        public async Task LoadSelfAsync()
        {
            try
            {
                await Task.Run(async () =>
                {
                    Information("Loading organization from self relation");
                    var fcab_result = await this._dwcab.GetFileCabinetFromSelfRelationAsync();
                    // A non-success status throws with the status code and leaves IsLoaded false
                    // and the wrapped object unchanged.
                    if (fcab_result.IsSuccessStatusCode)
                    {
                        _dwcab = fcab_result.Content;
                    }
                    else
                    {
                        throw new ApiException($"Unable to retrieve basket. statuscode: [{fcab_result.StatusCode}]");
                    }
                    // Set only after the wrapped object has been replaced.
                    this.IsLoaded = true;

                });//task
            }
            catch (System.AggregateException ex)
            {
                // An AggregateException goes through UnWrap and is not logged here.
                throw ex.UnWrap();
            }
            catch (Exception ex)
            {
                // Every other exception, including the ApiException for a failed status, is logged
                // and then replaced by a new ApiException carrying only its message.
                this.Error(ex);
                throw new ApiException(ex.Message);
            }
        }

        public override string ToString()
        {
            // A null wrapped object prints a placeholder rather than throwing.
            if (this._dwcab == null) return "[null:IBasket]";
            return this._dwcab.Name;
        }

        #endregion Public Methods
    }//cls
} // ns
