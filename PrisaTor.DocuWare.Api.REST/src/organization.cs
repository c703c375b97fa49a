/*
 * Wraps a DocuWare platform client Organization as an IOrganization. It exposes the organization's
 * id, name and additional info, falling back to empty values when data is missing, and lists its
 * file cabinets and baskets. Cabinets and baskets both come from the same file-cabinets relation
 * call, and the result is split on each entry's IsBasket flag. Each match is wrapped in a
 * filecabinet or basket that shares this object's agent. Lookups return an empty list or null
 * until LoadSelf or LoadSelfAsync has succeeded. Each synchronous method blocks on its async
 * counterpart, and failures other than AggregateException are logged and rethrown as ApiException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PrisaTor.Logging;
using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations;
using PrisaTor.DocuWare.Api.Organizations.Baskets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.REST.Organizations.Baskets;
using PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets;

namespace PrisaTor.DocuWare.Api.REST
{
    namespace Organizations
    {
        /// <summary>
        /// Holds one client-side organization object and the connection agent, and builds cabinet
        /// and basket wrappers from them on demand.
        /// </summary>
        internal class organization : TraceLogger, PrisaTor.DocuWare.Api.Organizations.IOrganization, ILoadable
        {

            /// <summary>
            /// The wrapped platform object, supplied by the constructor and replaced by the freshly
            /// fetched one in LoadSelfAsync; property getters null-check it, while the load and
            /// lookup paths dereference it directly.
            /// </summary>
            private global::DocuWare.Platform.ServerClient.Organization _dworg;
            /// <summary>
            /// Handed unchanged to every filecabinet and basket this class creates, so they share
            /// its connection.
            /// </summary>
            private IRestConnected Agent;

            /// <summary>
            /// Makes no server call, so IsLoaded stays false until LoadSelf or LoadSelfAsync
            /// succeeds.
            /// </summary>
            public organization(global::DocuWare.Platform.ServerClient.Organization dworg, IRestConnected agent)
            {
                this.Information("Instantiating organization object");
                Agent = agent;
                _dworg = dworg;
            }

            public string Id
            {
                get
                {
                    // Returns an empty string rather than null when no organization object was
                    // supplied.
                    if (this._dworg == null)
                    {
                        return "";
                    }
                    return this._dworg.Id;
                }
            }

            public string Name
            {
                get
                {
                    if (this._dworg == null)
                    {
                        return "";
                    }
                    return this._dworg.Name;
                }
            }

            public List<ICabinet> GetFileCabinets()
            {
                this.Information("Calling synchronous GetFileCabinets()");
                // Runs the async version on a thread-pool thread and blocks;
                // GetAwaiter().GetResult() rethrows the task's exception itself rather than an
                // AggregateException.
                return Task.Run(async () => { return await GetFileCabinetsAsync(); }).GetAwaiter().GetResult();
            }
            public async Task<List<ICabinet>> GetFileCabinetsAsync()
            {
                try
                {
                    return await Task.Run(async () =>
                    {

                        this.Information("Calling asynchronous GetFileCabinetsAsync()");
                        var cabs = new List<ICabinet>();
                        this.Information("Checking if loaded: " + IsLoaded.ToString());
                        // When not loaded, no request is made and the empty list is returned.
                        if (IsLoaded)
                        {
                            this.Information("Calling DocuWare.Organization.GetFileCabinetsFromFilecabinetsRelationAsync() at " + _dworg.FilecabinetsRelationLink);
                            // Fetches every entry of the organization's file-cabinets relation,
                            // baskets included, in one call.
                            var res = await this._dworg.GetFileCabinetsFromFilecabinetsRelationAsync();
                            this.Information("Result: " + res.StatusCode.ToString());
                            if (res.IsSuccessStatusCode)
                            {
                                this.Information("Filtering out baskets");
                                // Deferred query, so Count() below and the foreach each enumerate
                                // the fetched collection separately.
                                var items = res.Content.FileCabinet.Where(m => !m.IsBasket);
                                this.Information("Found " + items.Count().ToString() + " cabinets");
                                foreach (var fc in items)
                                {
                                    this.Information("Adding cabinet " + fc.Name + " {" + fc.Id + "} to list");
                                    cabs.Add(new filecabinet(fc, this.Agent));
                                }
                            }
                            else if (res.Exception != null)
                            {
                                // A failed status with no recorded exception takes neither branch
                                // and falls through to return the empty list.
                                throw new ApiException(res.Exception.Message);
                            }
                        }
                        this.Information("Returning list of cabinets");
                        return cabs;
                    });
                }
                catch (AggregateException ex)
                {
                    // An AggregateException is not logged here; it is replaced by whatever UnWrap
                    // returns.
                    throw ex.UnWrap();
                }
                catch (Exception ex)
                {
                    // Any other exception, including an ApiException thrown inside the task, which
                    // await rethrows directly, is logged and replaced by a new ApiException
                    // carrying only its message, so callers always see ApiException whatever the
                    // original type.
                    this.Error(ex);
                    throw new ApiException(ex.Message);
                }
            }

            public ICabinet GetFileCabinet(string id)
            {
                this.Information("Calling GetFileCabinet(string)");
                // Same blocking pattern as GetFileCabinets, passing the id through unchanged.
                return Task.Run(async () => { return await GetFileCabinetAsync(id); }).GetAwaiter().GetResult();
            }
            public async Task<ICabinet> GetFileCabinetAsync(string id)
            {
                try
                {
                    return await Task.Run(async () =>
                    {
                        this.Information("Calling GetFileCabinetAsync(string)");
                        ICabinet cab = null;
                        this.Information("Check if loaded: " + this.IsLoaded.ToString());
                        if (this.IsLoaded)
                        {
                            this.Information("Calling DocuWare.Organization.GetFileCabinetsFromFilecabinetRelationAsync() at " + _dworg.FilecabinetsRelationLink);
                            // The whole relation is fetched for every single lookup; the id filter
                            // runs client side.
                            var res = await this._dworg.GetFileCabinetsFromFilecabinetsRelationAsync();
                            this.Information("Result: " + res.StatusCode.ToString());
                            if (res.IsSuccessStatusCode)
                            {
                                this.Information("Filtering out baskets and retrieving cabinet with id " + id);
                                // The id test is an ordinal, case-sensitive string equality, so
                                // "abc" does not match "ABC". Basket entries are skipped even when
                                // their id matches. FirstOrDefault keeps the first of any
                                // duplicates.
                                var item = res.Content.FileCabinet.Where(m => !m.IsBasket && m.Id == id).FirstOrDefault();
                                this.Information("Check if found: " + (item != null).ToString());
                                if (item != null)
                                {
                                    this.Information("Assigning cabinet: " + item.Name + " {" + item.Id + "}");
                                    cab = new filecabinet(item, this.Agent);
                                }
                            }
                            else if (res.Exception != null)
                            {
                                throw new ApiException(res.Exception.Message);
                            }

                        }
                        this.Information("Returning cabinet");
                        // Null here means one of three things: the organization was not loaded, no
                        // non-basket entry had the id, or the call failed without a recorded
                        // exception.
                        return cab;
                    });
                }
                catch (AggregateException ex)
                {
                    throw ex.UnWrap();
                }
                catch (Exception ex)
                {
                    this.Error(ex);
                    throw new ApiException(ex.Message);
                }
            }

            public List<IBasket> GetBaskets()
            {
                this.Information("Calling GetBaskets()");
                // Same blocking pattern as GetFileCabinets.
                return Task.Run(async () => { return await GetBasketsAsync(); }).GetAwaiter().GetResult();
            }
            public async Task<List<IBasket>> GetBasketsAsync()
            {
                try
                {
                    return await Task.Run(async () =>
                    {

                        this.Information("Calling GetBasketsAsync()");
                        var baskets = new List<IBasket>();
                        this.Information("Check if loaded: " + IsLoaded.ToString());
                        if (IsLoaded)
                        {

                            this.Information("Calling DocuWare.Organizations.GetFileCabinetsFromFilecabinetRelationAsync() at " + _dworg.FilecabinetsRelationLink);
                            // Same relation call as for cabinets; only the filter below differs.
                            var res = await this._dworg.GetFileCabinetsFromFilecabinetsRelationAsync();
                            this.Information("Result: " + res.StatusCode.ToString());
                            if (res.IsSuccessStatusCode)
                            {
                                this.Information("Filtering out file cabinets");
                                // The opposite filter to GetFileCabinetsAsync, so every fetched
                                // entry lands in exactly one of the two lists.
                                var items = res.Content.FileCabinet.Where(m => m.IsBasket);
                                this.Information("Found " + items.Count().ToString() + " baskets");
                                foreach (var fc in items)
                                {
                                    this.Information("Adding basket: " + fc.Name + " {" + fc.Id + "} to list");
                                    // Baskets are built from the same entry type as cabinets but
                                    // wrapped in basket instead of filecabinet.
                                    baskets.Add(new basket(fc, this.Agent));
                                }
                            }
                            else if (res.Exception != null)
                            {
                                // As with cabinets, a failed status with no recorded exception
                                // returns the empty list.
                                throw new ApiException(res.Exception.Message);
                            }
                        }
                        this.Information("Returning list of baskets");
                        return baskets;
                    });
                }
                catch (AggregateException ex)
                {
                    throw ex.UnWrap();
                }
                catch (Exception ex)
                {
                    this.Error(ex);
                    throw new ApiException(ex.Message);
                }
            }

            public IBasket GetBasket(string id)
            {
                this.Information("Calling GetBasket(string)");
                // Same blocking pattern, passing the id through unchanged.
                return Task.Run(async () => { return await GetBasketAsync(id); }).GetAwaiter().GetResult();
            }
            public async Task<IBasket> GetBasketAsync(string id)
            {
                try
                {
                    return await Task.Run(async () =>
                    {
                        this.Information("Calling GetBasketAsync(string)");
                        IBasket found = null;
                        this.Information("Check if loaded: " + this.IsLoaded.ToString());
                        if (this.IsLoaded)
                        {
                            this.Information("Calling DocuWare.Organization.GetFileCabinetsFromFilecabinetRelationAsync() at " + _dworg.FilecabinetsRelationLink);
                            var res = await this._dworg.GetFileCabinetsFromFilecabinetsRelationAsync();
                            this.Information("Result: " + res.StatusCode.ToString());
                            if (res.IsSuccessStatusCode)
                            {
                                this.Information("Filtering for basket with id " + id);
                                // Matches only basket entries with an exactly equal id; a cabinet
                                // with that id yields null.
                                var item = res.Content.FileCabinet.Where(m => m.IsBasket && m.Id == id).FirstOrDefault();
                                this.Information("Check if found: " + (item != null).ToString());
                                if (item != null)
                                {
                                    this.Information("Assigning basket " + item.Name + " {" + item.Id + "}");
                                    found = new basket(item, this.Agent);
                                }
                            }
                            else if (res.Exception != null)
                            {
                                throw new ApiException(res.Exception.Message);
                            }

                        }
                        this.Information("Returning basket");
                        // Null when not loaded, not found, or when the call failed without a
                        // recorded exception.
                        return found;
                    });
                }
                catch (AggregateException ex)
                {
                    throw ex.UnWrap();
                }
                catch (Exception ex)
                {
                    this.Error(ex);
                    throw new ApiException(ex.Message);
                }
            }

            public List<string> AddressLines
            {
                get
                {
                    // A fresh empty list is returned when either the organization or its
                    // AdditionalInfo is null. Otherwise the value comes straight from
                    // AdditionalInfo and may itself be null.
                    if (this._dworg == null || this._dworg.AdditionalInfo == null)
                    {
                        return new List<string>();
                    }
                    return this._dworg.AdditionalInfo.AddressLines;
                }
            }
            public string Administrator
            {
                get
                {
                    // This and the following string properties fall back to an empty string under
                    // the same two null checks. They read whatever _dworg currently holds, so
                    // after a load they reflect the fetched organization.
                    if (this._dworg == null || this._dworg.AdditionalInfo == null)
                    {
                        return "";
                    }
                    return this._dworg.AdditionalInfo.Administrator;
                }
            }
            public List<string> CompanyNames
            {
                get
                {
                    // Same empty-list fallback as AddressLines.
                    if (this._dworg == null || this._dworg.AdditionalInfo == null)
                    {
                        return new List<string>();
                    }
                    return this._dworg.AdditionalInfo.CompanyNames;
                }
            }
            public string EMail
            {
                get
                {
                    if (this._dworg == null || this._dworg.AdditionalInfo == null)
                    {
                        return "";
                    }
                    return this._dworg.AdditionalInfo.EMail;
                }
            }
            public string OrganizationType
            {
                get
                {
                    if (this._dworg == null || this._dworg.AdditionalInfo == null)
                    {
                        return "";
                    }
                    return this._dworg.AdditionalInfo.OrganizationType;
                }
            }
            public string RuntimeVersion
            {
                get
                {
                    if (this._dworg == null || this._dworg.AdditionalInfo == null)
                    {
                        return "";
                    }
                    return this._dworg.AdditionalInfo.RuntimeVersion;
                }
            }
            public string SystemNumber
            {
                get
                {
                    if (this._dworg == null || this._dworg.AdditionalInfo == null)
                    {
                        return "";
                    }
                    return this._dworg.AdditionalInfo.SystemNumber;
                }
            }

            /// <summary>
            /// Set to true only at the end of a successful LoadSelfAsync and never reset, so it
            /// gates all four lookup paths.
            /// </summary>
            public bool IsLoaded { get; private set; }

            /// <summary>
            /// Blocks with Wait(), so any failure from LoadSelfAsync reaches the caller wrapped in
            /// an AggregateException.
            /// </summary>
            public void LoadSelf()
            {
                Task.Run(new Func<Task>(async () =>
                {
                    await this.LoadSelfAsync();
                })).Wait();
            }

            public async Task LoadSelfAsync()
            {
                try
                {
                    // Requires _dworg to be non-null, since its self relation is read and
                    // followed.
                    await Task.Run(new Func<Task>(async () =>
                        {
                            this.Information("Loading organization from self relation at " + _dworg.SelfRelationLink);
                            var res = await this._dworg.GetOrganizationFromSelfRelationAsync();
                            this.Information("Result: " + res.StatusCode.ToString());
                            if (res.IsSuccessStatusCode)
                            {
                                // Replacing the wrapped object means later lookups and property
                                // reads use the fetched object's links and AdditionalInfo.
                                this._dworg = res.Content;
                            }
                            else
                            {
                                if (res.Exception != null)
                                {
                                    // A recorded exception's message takes precedence over the
                                    // status-code text below.
                                    throw new ApiException(res.Exception.Message);
                                }
                                // Every unsuccessful status throws, so a failed load never sets
                                // IsLoaded.
                                throw new ApiException("Unable to retrieve organization. statuscode: [" + res.StatusCode.ToString() + "]");
                            }
                            // Reached only on success, because both failure branches above throw.
                            this.IsLoaded = true;
                        })
                    );
                }
                catch (AggregateException ex)
                {
                    // As in the lookups, an AggregateException is passed on through UnWrap without
                    // logging.
                    throw ex.UnWrap();
                }
                catch (Exception ex)
                {
                    this.Error(ex);
                    // The ApiException thrown inside the task also lands here and is logged, then
                    // replaced by a new one with the same message.
                    throw new ApiException(ex.Message);
                }
            }

            public override string ToString()
            {
                // Returns a fixed placeholder when no organization object is held; otherwise it
                // returns the name, which may be null.
                if (this._dworg == null)
                {
                    return "[null:IOrganization]";
                }
                return this._dworg.Name;
            }
        }
    }
}
