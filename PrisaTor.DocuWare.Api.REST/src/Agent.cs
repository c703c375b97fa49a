/*
 * Wraps a DocuWare platform ServiceConnection behind the IAgent interface, so callers can connect,
 * disconnect and read organizations. ConnectAsync first tears down any earlier connection. It then
 * builds a cookie-keeping HttpClientHandler, with or without a proxy, picks the sign-in call from
 * the credential's authentication type, and loads the signed-in user from the first organization.
 * The organization methods read the shared ServiceConnection and IsConnected state that
 * ConnectAsync sets and DisconnectAsync clears. Each synchronous method runs its async twin on the
 * thread pool and blocks until it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using DocuWare.Platform.ServerClient;
using DocuWare.Services.Http;
using PrisaTor.DocuWare.Api.Organizations;
using PrisaTor.DocuWare.Api.REST.Organizations;
using PrisaTor.DocuWare.Api.REST.Security;
using DocuWare.RestClient.Model;
using PrisaTor.DocuWare.Api.Security;
using PrisaTor.Logging;
using PrisaTor.DocuWare.Api.REST.Extensions;

namespace PrisaTor.DocuWare.Api.REST
{
    /// <summary>
    /// Main Agent for the DocuWare REST APIs
    /// </summary>
    public class Agent : TraceLogger, IAgent, IDisposable, IRestConnected
    {
        #region fields
        /// <summary>
        /// Created fresh by each ConnectAsync call and handed to the handler, so session cookies
        /// live only as long as one connection; DisconnectAsync sets it back to null.
        /// </summary>
        private CookieContainer cookies;
        /// <summary>
        /// Owned by the agent rather than the ServiceConnection: DisconnectAsync disposes it
        /// separately after the HttpClient.
        /// </summary>
        private HttpClientHandler handler;
        private WebProxy httpproxy;
        #endregion

        #region constructor
        /// <summary>
        /// Constructor for the agent utilized for accessing the DocuWare api operations
        /// </summary>
        public Agent() : base()
        {
            // Proxy settings are created once here and only read in ConnectAsync, so changes to
            // them take effect on the next connect, not on a live connection.
            Proxy = new proxy();
        }//eof constructor
        #endregion

        #region properties
        /// <summary>
        /// Gets the connection uri for the DocuWare server
        /// </summary>
        /// <value>
        /// This value may or may not include the port number.
        /// </value>
        public string BaseUriWithPort
        {
            get
            {
                // Both checks are needed because the connection exists only between a successful
                // connect and the next disconnect.
                if ((ServiceConnection != null) && (ServiceConnection.HttpClient != null))
                {
                    var uri = ServiceConnection.HttpClient.BaseAddress;
                    // Uri.Port reports the scheme's default port when none is written, so an https
                    // base address without a port comes back with ":443" inserted; any query or
                    // fragment is dropped because only AbsolutePath is appended.
                    return $"{uri.Scheme}://{uri.Host}:{uri.Port.ToString()}{uri.AbsolutePath}";
                }//end if 
                // An empty string, not null, signals that there is no connection.
                return string.Empty;
            }
        }//eof property BaseUriWithPort

        /// <summary>
        /// Gets the connection uri for the DocuWare server
        /// </summary>
        /// <value>
        /// This value will not include the port number unless part of the absolute uri.
        /// </value>
        public string BaseUriWithoutPort
        {
            get
            {
                if ((ServiceConnection != null) && (ServiceConnection.HttpClient != null))
                {
                    var uri = ServiceConnection.HttpClient.BaseAddress;
                    // Host and path only, so an explicit port such as 8080 is left out here.
                    return $"{uri.Scheme}://{uri.Host}{uri.AbsolutePath}";
                }//end if 
                return string.Empty;
            }
        }//eof property BaseUriWithoutPort

        public ServiceConnection ServiceConnection { get; set; }
        public UserInfo UserInfo { get; set; }
        public PrisaTor.DocuWare.Api.Security.IProxy Proxy { get; private set; }
        public bool IsConnected { get; private set; }
        #endregion

        #region methods
        #region Basic Operations
        public async Task<AuthenticatedEventArgs> ConnectAsync(ServiceHost service, Credential credentials)
        {
            try
            {

                return await Task.Run(async () =>
                {
                    // Disconnecting first disposes the previous HttpClient and handler before the
                    // fields below are overwritten, so reconnecting does not leave the old ones
                    // open.
                    await DisconnectAsync();
                    cookies = new CookieContainer();
                    // The proxy branch and the direct branch differ only in the proxy settings;
                    // both share the new cookie container.
                    if (Proxy.IsEnabled)
                    {
                        handler = new HttpClientHandler
                        {
                            Proxy = new WebProxy(Proxy.ProxyUri, false)
                            {
                                UseDefaultCredentials = Proxy.UseDefaultCredentials,
                                Credentials = Proxy.Credentials.Credentials
                            },
                            UseProxy = true,
                            CookieContainer = cookies,
                            UseCookies = true
                        };
                    }//end if 
                    else
                    {
                        handler = new HttpClientHandler
                        {
                            UseProxy = false,
                            CookieContainer = cookies,
                            UseCookies = true,
                        };
                    }//end else 

                    // NTLM ignores the username and password in credentials and signs in as the
                    // Windows identity of the running process.
                    if (credentials.AuthenticationType == AuthenticationType.Ntlm)
                    {
                        handler.UseDefaultCredentials = true;
                        ServiceConnection = await ServiceConnection.CreateWithWindowsAuthenticationAsync(
                          service.ServiceUri,
                          System.Net.CredentialCache.DefaultCredentials,
                          !string.IsNullOrWhiteSpace(service.Organization) ? service.Organization : null,
                          productType: DWProductTypes.WebClient | DWProductTypes.WebClientAnalytics, httpMessageHandler: handler);

                        if (ServiceConnection == null)
                        {
                            throw new ApiException("Unable to connect");
                        }//end if 
                    }//end if
                    else if (credentials.AuthenticationType == AuthenticationType.ActiveDirectory)
                    {
                        // Active Directory sign-in builds an explicit NetworkCredential from the
                        // decrypted password and the domain, and sets it on the handler as well as
                        // passing it to the connection.
                        handler.Credentials = new NetworkCredential(credentials.Username, credentials.Password.GetDecryptedValue(), credentials.Domain);

                        ServiceConnection = await ServiceConnection.CreateWithWindowsAuthenticationAsync(
                        service.ServiceUri,
                        handler.Credentials,
                        !string.IsNullOrWhiteSpace(service.Organization) ? service.Organization : null,
                        productType: DWProductTypes.WebClient | DWProductTypes.WebClientAnalytics, httpMessageHandler: handler);

                        if (ServiceConnection == null)
                        {
                            throw new ApiException("Unable to connect");
                        }//end if 
                    }//end else if
                    else if (credentials.AuthenticationType == AuthenticationType.DocuWare)
                    {

                        // DocuWare's own accounts send the username and decrypted password
                        // directly. An authentication type that matches none of the three branches
                        // leaves ServiceConnection null, so the Organizations call below throws
                        // and ends up as an ApiException.
                        ServiceConnection = await ServiceConnection.CreateAsync(
                        service.ServiceUri,
                        credentials.Username,
                        credentials.Password.GetDecryptedValue(),
                        !string.IsNullOrWhiteSpace(service.Organization) ? service.Organization : null,
                        productType: DWProductTypes.WebClient | DWProductTypes.WebClientAnalytics,
                        httpMessageHandler: handler);

                        if (ServiceConnection == null)
                        {
                            throw new ApiException("Unable to connect");
                        }//end if 
                    }//end if

                    // Only the first organization the server returns is used to look up the
                    // signed-in user.
                    Organization org = ServiceConnection.Organizations.FirstOrDefault();
                    if (org == null)
                    { throw new ApiException("No organizations provided"); }//end if 
                    UserInfo = await org.GetUserInfoFromUserInfoRelationAsync();
                    // The user inside UserInfo is replaced by a fresh fetch through its self
                    // relation.
                    UserInfo.User = await UserInfo.User.GetUserFromSelfRelationAsync();
                    var authedUser = new authenticateduser(credentials, this);
                    CurrentUser = authedUser;
                    // IsConnected is set only after every lookup above has succeeded, so a failure
                    // partway leaves the agent reported as disconnected.
                    IsConnected = true;
                    return new AuthenticatedEventArgs
                    {
                        AuthenticatedAs = authedUser,
                        IsAuthenticated = true,
                        ResultText = "Logged into DocuWare",
                    };//eof result 
                });//eof return 

            }
            catch (AggregateException ex)
            {
                // Aggregate failures are rethrown unwrapped without logging. Any other exception
                // is logged and replaced by an ApiException that carries only its message.
                throw ex.UnWrap();
            }//eof catch 
            catch (Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }//eof catch 
        }//eof function ConnectAsync

        /// <summary>
        /// Blocks the caller until ConnectAsync finishes; GetAwaiter().GetResult() rethrows the
        /// task's exception itself instead of wrapping it in an AggregateException.
        /// </summary>
        public AuthenticatedEventArgs Connect(ServiceHost service, Credential credentials)
        {
            return Task.Run(
                async () =>
                {
                    return await ConnectAsync(service, credentials);
                }).GetAwaiter().GetResult();
        }//eof function Connect 

        public List<AuthenticationType> GetAuthenticationTypesForDropDown()
        {
            return AuthenticationType.OptionsForDropdown();
        }//eof function GetAuthenticationTypesForDropDown        

        /// <summary>
        /// Can be called when not connected: each release step checks for null, and all connection
        /// state ends up reset.
        /// </summary>
        public async Task DisconnectAsync()
        {
            try
            {

                await Task.Run(async () =>
                {
                    //reset to default values if needed 
                    if (ServiceConnection != null)
                    {
                        // Tells the server to end the session before the HttpClient that carries
                        // it is disposed.
                        await ServiceConnection.DisconnectAsync();
                        ServiceConnection.HttpClient.TryDispose();
                    }//end if 
                    ServiceConnection = null;
                    if (handler != null)
                    {
                        handler.TryDispose();
                    }//end if 
                    handler = null;
                    cookies = null;
                    IsConnected = false;
                    CurrentUser = null;
                });
            }//eof try    
            catch (AggregateException ex)
            {
                throw ex.UnWrap();
            }//eof catch 
            catch (Exception ex)
            {
                // Errors other than aggregate ones are logged here and not rethrown, so a failed
                // disconnect does not stop the caller.
                Error(ex);
            }//eof catch 
        }//eof function DisconnectAsync 

        public void Disconnect()
        {
            Task.Run(
                async () =>
                {
                    await DisconnectAsync();
                }).GetAwaiter().GetResult();
        }//eof function Disconnect 

        public IAuthenticatedUser CurrentUser { get; private set; }
        #endregion

        #region Organization Operations

        public async Task<List<IOrganization>> GetOrganizationsAsync()
        {
            try
            {
                return await Task.Run(async () =>
                {
                    var _orgs = new List<IOrganization>();
                    // Requires a completed connect. Each organization is wrapped and loaded one
                    // after another, so one request is made per organization before the list is
                    // returned.
                    if (IsConnected && (ServiceConnection != null))
                    {
                        foreach (Organization org in ServiceConnection.Organizations)
                        {
                            var neworg = new organization(org, this);
                            await neworg.LoadSelfAsync();
                            _orgs.Add(neworg);
                        }//end foreach 
                    }//end if 
                    else
                    {
                        // This exception passes through the catch below and is logged and rethrown
                        // as an ApiException with the same message.
                        throw new ApiException("Unable to get organizations. Check connection");
                    }//end else 
                    return _orgs;
                });
            }//eof try     
            catch (AggregateException ex)
            {
                throw ex.UnWrap();
            }//eof catch 
            catch (Exception ex)
            {
                Error(ex);
                throw new ApiException(ex.Message);
            }//eof catch 
        }//eof function GetOrganizationsAsync

        public List<IOrganization> GetOrganizations()
        {
            return Task.Run(
                async () =>
                {
                    return await GetOrganizationsAsync();
                }).GetAwaiter().GetResult();
        }//eof function GetOrganizations 


        public async Task<IOrganization> GetOrganizationAsync(string id)
        {
            try
            {
                return await Task.Run(async () =>
                {
                    if (IsConnected && (ServiceConnection != null))
                    {
                        // The id must match exactly, using ordinal, case-sensitive string
                        // comparison.
                        var org = ServiceConnection.Organizations.FirstOrDefault(m => m.Id == id);
                        if (org == null)
                        {
                            throw new ApiException("No organization found for requested id");
                        }//end if 
                        // The listed entry is fetched again through its self relation. A
                        // non-success response becomes an ApiException that carries the HTTP
                        // status code.
                        var result = await org.GetOrganizationFromSelfRelationAsync();

                        if (result.IsSuccessStatusCode)
                        {
                            return new organization(result.Content, this);
                        }//end if 
                        else
                        {
                            throw new ApiException($"Unable to retrieve organization. statuscode: [{result.StatusCode}]");
                        }//end else 
                    }//end if 
                    else
                    {
                        throw new ApiException("Unable to get organizations. Check connection");
                    }//end else 

                });

            }//eof try     
            catch (AggregateException ex)
            {
                throw ex.UnWrap();
            }//eof catch 
            catch (Exception ex)
            {
                // Apart from aggregate failures, every error, including not connected and unknown
                // id, is logged and ends in a null return rather than an exception.
                Error(ex);
            }//eof catch 
            return null;
        }//eof function GetOrganizationAsync

        public IOrganization GetOrganization(string id)
        {
            return Task.Run(
                async () =>
                {
                    return await GetOrganizationAsync(id);
                }).GetAwaiter().GetResult();
        }//eof function GetOrganization
        #endregion

        #region Server Information

        public string Title { get; private set; }
        public string Description { get; private set; }
        public string Manufacturer { get; private set; }
        public string Version { get; private set; }

        #endregion
        #endregion

        #region dispose
        public async void Dispose()
        {
            // Disposal releases the same resources as DisconnectAsync: the server session, the
            // HttpClient and the handler.
            await DisconnectAsync();
        }//eof function Dispose
        #endregion
    }//eof class Agent
}//eof namespace PrisaTor.DocuWare.Api.REST
