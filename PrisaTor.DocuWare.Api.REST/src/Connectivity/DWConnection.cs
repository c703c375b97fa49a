/*
 * Wraps an IAgent and keeps one organization and a list of loaded file cabinets cached for it.
 * Connect disconnects the agent, clears both caches, signs in with the stored Credentials and
 * preloads the organization, setting IsConnected only when all of that succeeds. GetOrganization,
 * GetFileCabinets and GetFileCabinet each need the agent itself to report connected, and fill the
 * organization cache on first use if Connect did not. Disconnect ends the agent's session,
 * disposes it and clears IsConnected even when that fails. Connect reads Credentials, which only
 * the two-argument constructor sets.
 */
using PrisaTor.DocuWare.Api.Organizations;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Security;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrisaTor.DocuWare.Api.REST.Connectivity
{
    public class DWConnection
    {
        #region Private Properties

        /// <summary>
        /// Filled by Connect or lazily by the Get methods, and loaded once on fetch; Connect resets
        /// it to null before reconnecting.
        /// </summary>
        private IOrganization CachedOrganization { get; set; }

        /// <summary>
        /// Cabinets fetched through GetFileCabinet, matched by Id, each loaded once before it is
        /// added; Connect empties it.
        /// </summary>
        private List<ICabinet> CachedCabinets { get; set; } = new List<ICabinet>();

        private IAgent Agent { get; set; }

        /// <summary>
        /// Taken only around the Add into CachedCabinets.
        /// </summary>
        private object Locker { get; set; } = new object();

        #endregion Private Properties

        #region Constructors

        public DWConnection(IAgent agent)
        {
            // Each instance gets its own GUID string, so two connections never share an Id even
            // with the same Name.
            this.ConnectionId = Guid.NewGuid().ToString();
            this.Name = "Connection";
            this.Agent = agent;
        }

        public DWConnection(IAgent agent, DocuWareCredential creds) : this(agent)
        {
            this.Credentials = creds;
        }

        #endregion Constructors

        #region Properties

        public string ConnectionId { get; private set; }

        public string Name { get; set; }

        public DocuWareCredential Credentials { get; private set; }

        public bool IsConnected { get; private set; }

        #endregion Properties

        #region Methods

        public IOrganization GetOrganization()
        {
            // The guard checks the agent's own IsConnected flag, not this class's IsConnected, so
            // it holds even for an agent connected outside Connect.
            if (this.Agent == null || !this.Agent.IsConnected) throw new ApiException("Agent is not initialized or connected");
            try
            {
                if (CachedOrganization == null)
                {
                    CachedOrganization = this.Agent.GetOrganization(this.Agent.CurrentUser.Organization);
                    // LoadSelf runs only for an organization not yet loaded, so later calls return
                    // the cached instance without another round trip.
                    if (CachedOrganization != null && !CachedOrganization.IsLoaded)
                        CachedOrganization.LoadSelf();
                }//if
            }
            catch (Exception ex)
            {
                throw ex;
            }//try..catch

            return CachedOrganization;
        }

        public List<ICabinet> GetFileCabinets()
        {
            if (this.Agent == null || !this.Agent.IsConnected) throw new ApiException("Agent is not initialized or connected");
            try
            {
                if (CachedOrganization == null)
                {
                    CachedOrganization = this.Agent.GetOrganization(this.Agent.CurrentUser.Organization);
                    if (CachedOrganization != null && !CachedOrganization.IsLoaded)
                        CachedOrganization.LoadSelf();
                }//if
            }
            catch (Exception ex)
            {
                throw ex;
            }//try..catch
            return CachedOrganization.GetFileCabinets();
        }

        public ICabinet GetFileCabinet(string cabinetid)
        {
            if (this.Agent == null || !this.Agent.IsConnected) throw new ApiException("Agent is not initialized or connected");
            try
            {
                if (CachedOrganization == null)
                {
                    CachedOrganization = this.Agent.GetOrganization(this.Agent.CurrentUser.Organization);
                    if (CachedOrganization != null && !CachedOrganization.IsLoaded)
                        CachedOrganization.LoadSelf();
                }//if

                if (CachedCabinets == null)
                    CachedCabinets = new List<ICabinet>();

                // A cabinet is fetched and loaded only when no cached cabinet has this Id; a hit
                // returns the cached instance as it is.
                if (CachedCabinets.Where(m => m.Id == cabinetid).Count() <= 0)
                {
                    var cabinet = CachedOrganization.GetFileCabinet(cabinetid);
                    // A null lookup is not cached, so the method returns null and the next call
                    // with that Id asks the organization again.
                    if (cabinet != null)
                    {
                        cabinet.LoadSelf();
                        lock (Locker)
                        {
                            CachedCabinets.Add(cabinet);
                        }
                    }//if
                }//if
            }
            catch (Exception ex)
            {
                throw ex;
            }//try..catch

            // Reads the cache again, so the result is the instance stored by this call or an
            // earlier one.
            return CachedCabinets.Where(m => m.Id == cabinetid).FirstOrDefault();
        }

        public void Connect()
        {
            try
            {
                // Any earlier session is closed first so Connect can also be used to reconnect.
                if (this.Agent != null)
                    this.Agent.Disconnect();

                //clear caches
                this.CachedOrganization = null;
                // Caches are emptied so an organization or cabinets from a previous session are
                // never returned after reconnecting.
                if (CachedCabinets == null)
                    CachedCabinets = new List<ICabinet>();
                CachedCabinets.Clear();

                var host = Credentials.Host;
                var credential = Credentials.Credential;

                this.Agent.Proxy.IsEnabled = false;

                var eventargs = this.Agent.Connect(host, credential);
                // Two failure paths: a rejected sign-in throws with the server's ResultText, while
                // an accepted one that leaves the agent unconnected or without a current user
                // throws a generic message.
                if (!eventargs.IsAuthenticated)
                    throw new ApiException(eventargs.ResultText);
                else if (!this.Agent.IsConnected || this.Agent.CurrentUser == null)
                {
                    throw new ApiException("Agent failed to be authenticated");
                }
                else
                {
                    this.CachedOrganization = this.Agent.GetOrganization(this.Agent.CurrentUser.Organization);
                    if (CachedOrganization != null && !CachedOrganization.IsLoaded)
                        CachedOrganization.LoadSelf();

                    // Set only after the organization has been fetched, so a failure there leaves
                    // IsConnected false.
                    this.IsConnected = true;
                }//if..else

            }
            catch (Exception ex)
            {
                // Any failure in the steps above leaves IsConnected false before rethrowing.
                this.IsConnected = false;
                throw ex;
            }//try..catch
        }

        public void Disconnect()
        {
            try
            {
                if (this.Agent != null)
                {
                    this.Agent.Disconnect();
                    this.Agent.Dispose();
                }//if
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs even when Disconnect or Dispose throws, so the flag is cleared in every
                // case.
                this.IsConnected = false;
            }//try..catch
        }

        #endregion Methods

    }//cls
}//ns
