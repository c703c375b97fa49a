/*
 * Holds the settings for one connection, either to an FTP server or to DocuWare through a REST
 * agent, chosen by whether AuthenticationMode equals "FTP". Connect must run before the
 * organization and cabinet getters, because each of them throws ApiException unless Agent exists
 * and reports itself connected. On the DocuWare path, Connect builds the agent, authenticates and
 * caches the user's organization. The getters reuse that cached organization and fill a cabinet
 * list guarded by Locker. Failures are logged through TraceLogger, and Connect rethrows them as
 * ApiException after clearing IsConnected and IsValidated.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.customs;
using PrisaTor.DocuWare.Api.Organizations;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Security;
using PrisaTor.Security;
using LorriTo.Process.Tasks.Configurations.Properties;
using LorriTo.Process.Tasks.Pdf.Ftp;
using LorriTo.Process.Tasks.Pdf.Logging;

namespace LorriTo.Process.Tasks.Pdf
{
    /// <summary>
    /// Represents a collection of connection information and can be authenticated.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class Connectivity
    {
        /// <summary>
        /// Maximum number of documents to upload simultaneously.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Max Simultaneous Upload", PropertyValueType.String, "The maximum number of docs that can be uploaded at once.", Required = true)]
        public int MaxSimultaneousUpload { get; set; } = 5;

        /// <summary>
        /// Maximum number of rows to query from the cabinet if paged mode is used. 
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Maximum result block size", PropertyValueType.Integer, "The maximum number of rows allowed in a query result block request.", Required = true)]
        public int MaximumResultBlock { get; set; } = 100;

        /// <summary>
        /// Time in seconds of a pause to take between document processing events in order to not overwhelm the API.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Processing api relief timer", PropertyValueType.Integer, "The amount of seconds to pause to give api some load relief per document.", Required = true)]
        public int PauseApiIterateRows { get; set; } = 2;

        /// <summary>
        /// Indicates if ssl is going to be used.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public bool EnableSsl { get; set; }

        /// <summary>
        /// Builds a new connection of the specified uri(s) and
        /// coordinates.
        /// </summary>
        public Connectivity()
        {
            // A freshly built instance gets a proxy object, so the null check in Connect normally
            // passes, and a new GUID string as its id; a value assigned afterwards, such as a
            // deserialized one, replaces it.
            Proxy = new ConnectionProxy();
            ConnectionId = System.Guid.NewGuid().ToString();
            this.Name = "Connection";
        }

        /// <summary>
        /// Indicates if this instance is actively connected.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Set only by Connect on the non-FTP path and null until then; it is excluded from every
        /// serializer, so a deserialized instance must call Connect again before any getter works.
        /// </summary>
        [System.NonSerialized]
        [IgnoreDataMember]
        [XmlIgnore]
        public IAgent Agent;


        /// <summary>
        /// Filled by Connect or lazily by the getters, and reset to null at the start of each
        /// non-FTP Connect so a new session never reuses the previous session's organization.
        /// </summary>
        [System.NonSerialized]
        [IgnoreDataMember]
        [XmlIgnore]
        private IOrganization CachedOrganization;


        /// <summary>
        /// Marked NonSerialized, so a binary-deserialized instance skips this initializer and the
        /// list can be null; GetFileCabinet and Connect recreate it when that happens.
        /// </summary>
        [System.NonSerialized]
        [IgnoreDataMember]
        [XmlIgnore]
        private List<ICabinet> CachedCabinets = new List<ICabinet>();


        /// <summary>
        /// Backing field for FTPMode, whose setter also updates EnableSsl.
        /// </summary>
        [XmlIgnore]
        private FileTransferMode ftpmode;
        /// <summary>
        /// Guards the lookup, check and Add on CachedCabinets in GetFileCabinet.
        /// </summary>
        private object Locker = new object();

        /// <summary>
        /// Returns the current user's organization from the cache, fetching it once and calling
        /// LoadSelf when it is not yet loaded; lookup errors are logged and swallowed, so the
        /// result can be null.
        /// </summary>
        public IOrganization GetOrganization()
        {
            if (this.Agent == null || this.Agent.IsConnected != true)
            {
                throw new ApiException("Agent is not initialized or connected");
            }

            try
            {

                // The fetch happens only while the cache is empty; later calls return the same
                // object until Connect resets it.
                if (this.CachedOrganization == null)
                {
                    this.CachedOrganization = this.Agent.GetOrganization(this.Agent.CurrentUser.Organization);
                    if (this.CachedOrganization != null && this.CachedOrganization.IsLoaded == false)
                    this.CachedOrganization.LoadSelf();
                }
            }
            catch (System.Exception ex)
            {
                TraceLogger.Error(ex);
            }

            return this.CachedOrganization;
        }

        /// <summary>
        /// Uses the same lazy organization lookup, then asks the organization for its cabinets on
        /// every call; this list is separate from CachedCabinets.
        /// </summary>
        public List<ICabinet> GetFileCabinets()
        {
            if (this.Agent == null || this.Agent.IsConnected != true)
            {
                throw new ApiException("Agent is not initialized or connected");
            }

            try
            {

                if (this.CachedOrganization == null)
                {
                    this.CachedOrganization = this.Agent.GetOrganization(this.Agent.CurrentUser.Organization);
                    if (this.CachedOrganization != null && this.CachedOrganization.IsLoaded == false)
                    this.CachedOrganization.LoadSelf();
                }
            }
            catch (System.Exception ex)
            {
                TraceLogger.Error(ex);
            }

            return this.CachedOrganization.GetFileCabinets();
        }

        /// <summary>
        /// Returns the cabinet with the given id from CachedCabinets, fetching it from the
        /// organization, loading it and caching it on a miss; fetch errors are logged, not thrown,
        /// so the caller gets null when nothing was cached.
        /// </summary>
        public ICabinet GetFileCabinet(string cabinetid)
        {

            if (this.Agent == null || this.Agent.IsConnected != true)
            {
                throw new ApiException("Agent is not initialized or connected");
            }

            try
            {

                if (this.CachedOrganization == null)
                {
                    this.CachedOrganization = this.Agent.GetOrganization(this.Agent.CurrentUser.Organization);
                    if (this.CachedOrganization != null && this.CachedOrganization.IsLoaded == false)
                    this.CachedOrganization.LoadSelf();
                }

                // Recreates the list if deserialization left it null, so the lock block below can
                // use it.
                if (CachedCabinets == null)
                {
                    CachedCabinets = new List<ICabinet>();
                }

                // The existence check, fetch, LoadSelf and Add all run under one lock, so two
                // threads asking for the same id add it only once; a second caller waits until the
                // first caller's load finishes.
                lock (Locker)
                {
                    // A count of zero means no cached entry has this id, for example on the first
                    // request for a cabinet.
                    if (CachedCabinets.Count(m=>m.Id == cabinetid) <= 0)
                    {
                        var cab = this.CachedOrganization.GetFileCabinet(cabinetid);
                        // A null result is not cached, so the next call for the same id tries the
                        // fetch again.
                        if (cab != null)
                        {

                            cab.LoadSelf();
                            CachedCabinets.Add(cab);
                        }
                    }
                }
                
            }
            catch (System.Exception ex)
            {
                TraceLogger.Error(ex);
            }

            // Returns the first cached entry with this Id.
            lock (Locker)
            {
                // A separate lock guards the read; this yields null when the cabinet was never
                // found or its fetch threw.
                return CachedCabinets.FirstOrDefault(m => m.Id == cabinetid);
            }
        }

        /// <summary>
        /// Validates and opens the connection; the FTP path only tests connectivity, while the
        /// other path leaves a live authenticated Agent and a loaded organization behind.
        /// </summary>
        public void Connect()
        {
            try
            {
                //Connect to ftp its differrent
                if (this.AuthenticationMode == "FTP")
                {
                    // EnableSsl is recomputed from the mode here, true only for FTPS, so a value
                    // left by an earlier FTPS setting is cleared for other modes.
                    IFtpClient ftpclient = null;
                    
                    this.EnableSsl = FTPMode == FileTransferMode.FTPS;
                    // The factory picks the client type by mode, and CreateConnection receives
                    // this whole instance as its settings; the client is disposed immediately and
                    // Dispose errors are ignored, so no FTP session stays open.
                    ftpclient = FtpClientFactory.GetFtpClient(FTPMode);
                    var results = ftpclient.CreateConnection(this);
                    try
                    {
                        ftpclient.Dispose();
                    }
                    catch{}
                    // A failed result is thrown with its exception as the inner one and then
                    // reaches the outer catch, which logs it and rethrows it as ApiException.
                    if (!results.Succeeded)
                    {
                        throw new System.Exception("Failed to validate FTP Connection", results.ex);
                    }
                }
                else
                {
                    //cleanup first
                    this.Disconnect();

                    // Disconnect has just released the old agent; the caches are then cleared so
                    // objects obtained through the previous agent are never returned.
                    this.CachedOrganization = null;

                    if (CachedCabinets == null)
                    {
                        CachedCabinets = new List<ICabinet>();
                    }
                    this.CachedCabinets.Clear();
                

                    // When set, this changes the process-wide ServicePointManager protocol, which
                    // affects every connection in the process; null leaves the current setting
                    // unchanged.
                    if (this.SecurityProtocol != null)
                    {
                        System.Net.ServicePointManager.SecurityProtocol = this.SecurityProtocol.Value;
                    }
                    Agent = new PrisaTor.DocuWare.Api.REST.Agent();

                    if (Agent == null)
                    {
                        throw new PrisaTor.DocuWare.Api.ApiException("Agent service was not initialized");
                    }

                    // Proxy settings are copied only when enabled: explicit credentials only when
                    // default credentials are off, with a null password when none is stored, and
                    // ProxyUri only when the default proxy is off; a null or malformed ProxyUri
                    // makes the Uri constructor throw, which ends as ApiException.
                    if (this.Proxy != null && this.Proxy.IsEnabled == true)
                    {
                        this.Agent.Proxy.IsEnabled = true;
                        this.Agent.Proxy.UseDefaultCredentials = this.Proxy.UseDefaultCredentials;
                        if (this.Proxy.UseDefaultCredentials == false)
                        {
                            this.Agent.Proxy.Credentials = new ProxyCredential(this.Proxy.UserName, this.Proxy.Password?.GetDecryptedValue(), this.Proxy.Domain);
                        }
                        this.Agent.Proxy.UseDefaultProxy = this.Proxy.UseDefaultProxy;
                        if (this.Proxy.UseDefaultProxy == false)
                        {
                            this.Agent.Proxy.ProxyUri = new System.Uri(this.Proxy.ProxyUri);
                        }
                    }
                    // Uri must parse as an absolute URI, otherwise the constructor throws; the
                    // credential always uses the DocuWare authentication type, with the stored
                    // password decrypted.
                    ServiceHost host = new ServiceHost(new System.Uri(this.Uri), this.Name);
                    host.Organization = this.Organization;
                    Credential creds = new Credential(this.UserName, this.Password?.GetDecryptedValue(), PrisaTor.DocuWare.Api.Security.AuthenticationType.DocuWare);
                    AuthenticatedEventArgs results = Agent.Connect(host, creds);
                    // The agent's ResultText becomes the message of the thrown exception.
                    if (!results.IsAuthenticated)
                    {
                        throw new PrisaTor.DocuWare.Api.ApiException(results.ResultText);
                    }

                    //Verify the state of the connection.
                    if (!Agent.IsConnected || Agent.CurrentUser == null)
                    {
                        throw new PrisaTor.DocuWare.Api.ApiException("Agent failed to be authenticated");
                    }


                    // The organization is loaded eagerly here, so the getters find the cache
                    // filled and skip their own lookup.
                    this.CachedOrganization = this.Agent.GetOrganization(this.Agent.CurrentUser.Organization);
                    if (this.CachedOrganization != null && this.CachedOrganization.IsLoaded == false)
                    this.CachedOrganization.LoadSelf();
                }


                // Both flags are set only when the chosen path completes without an exception.
                this.IsConnected = true;
                this.IsValidated = true;
            }
            catch (System.Exception ex)
            {
                // Any failure on either path clears both flags and is rethrown as ApiException
                // carrying only the message, so the original exception type and stack are not
                // passed on.
                this.IsConnected = false;
                this.IsValidated = false;
                TraceLogger.Error(ex);

                throw new PrisaTor.DocuWare.Api.ApiException(ex.Message);
            }
        }

        /// <summary>
        /// Disconnects and disposes the agent when one exists and marks this instance disconnected;
        /// any exception is logged and rethrown.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (Agent != null)
                {
                    Agent.Disconnect();
                    Agent.Dispose();
                }
                IsConnected = false;
            }
            catch (System.Exception ex)
            {
                TraceLogger.Error(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Unique id that can be set or generated for this connection instance.
        /// Id that is unique to this connectivity to allow uploads from the process to know
        /// which connection id to use to upload a document with.
        /// </summary>
        [DataMember]
        [XmlElement]
        public string ConnectionId { get; set; }
        /// <summary>
        /// Display name for the connection.
        /// </summary>
        [DataMember]
        [XmlElement]
        public string Name { get; set; }

        /// <summary>
        /// Indicates if this connection has been validated and approved.
        /// </summary>
        [DataMember]
        [XmlElement]
        public bool IsValidated { get; set; }

        /// <summary>
        /// Connection proxy information.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Proxy", PropertyValueType.Proxy, "The proxy for the connection", Required = false)]
        public ConnectionProxy Proxy { get; set; }

        /// <summary>
        /// Indicates the user name to connect with.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Username", PropertyValueType.String, "The DocuWare username to connect with.", Required = true)]
        public string UserName { get; set; }

        [DataMember]
        [XmlElement]
        [TaskProperty("Domain", PropertyValueType.String, "The user domain to authenticate to.", Required = false)]
        public string Domain { get; set; }
        /// <summary>
        /// Specifies the password to conenect with
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Password", PropertyValueType.String, "The DocuWare password for authentication.", Required = false)]
        public SecurityString Password { get; set; }

        /// <summary>
        /// Specifies the organization to connect to.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Organization", PropertyValueType.String, "The DocuWare organization to connect to.", Required = false)]
        public string Organization { get; set; }

        /// <summary>
        /// Pass through uri of the full platform url.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Platform Uri", PropertyValueType.String, "The URL to the DocuWare platform service.", Required = true)]
        public string Uri { get; set; }

        /// <summary>
        /// Authentication method to use.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Authentication method", PropertyValueType.String, "The authentication method to authenticate to DocuWare.", Required = true)]
        public string AuthenticationMode { get; set; }

        /// <summary>
        /// Indicates the connection mode for the FTP
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("FTP Mode", PropertyValueType.String, "The FTP connection mode (FTP, FTPS, or SFTP)", Required = true)]
        public FileTransferMode FTPMode
        {
            get
            {
                return this.ftpmode;
            }

            // Choosing FTPS turns EnableSsl on, but choosing another mode does not turn it off;
            // Connect recomputes it on the FTP path.
            set
            {
                this.ftpmode = value;

                if (this.ftpmode == FileTransferMode.FTPS)
                {
                    this.EnableSsl = true;
                }
            }
        }

        [System.NonSerialized]
        [IgnoreDataMember]
        [XmlIgnore]
        private string _directorypath = "/";
        
        /// <summary>
        /// Indicates the directory path on the ftp server.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Directory path", PropertyValueType.String, "The relative or full path on the FTP server", Required = true)]
        public string DirectoryPath 
        {
            get
            {
                return _directorypath;
            }
            // Blank or whitespace input stores an empty string; other input is stored so that it
            // starts with a slash or a backslash.
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _directorypath = "";
                }
                else
                {
                    // The literal holds a backslash and a slash: "exports" becomes "/exports",
                    // while "/in" and "\in" are stored unchanged.
                    if (!"\\/".Contains(value[0]))
                    {
                        _directorypath = "/" + value;
                    }
                    else
                    {
                        _directorypath = value;
                    }
                }
            }
        }

        [DataMember]
        [XmlElement]
        public System.Net.SecurityProtocolType? SecurityProtocol { get; set; }
    }
}
