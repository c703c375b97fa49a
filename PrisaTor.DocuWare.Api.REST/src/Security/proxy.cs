/*
 * Holds proxy settings that start enabled, using the system default proxy and default credentials,
 * with no explicit proxy URI.
 */
using System;
using System.Net.Http;
using PrisaTor.DocuWare.Api.Security;
using System.Net;


namespace PrisaTor.DocuWare.Api.REST.Security
{
  class proxy : IProxy
  {
    private ICredentials _credentials;
    public proxy()
    {
      IsEnabled = true;
      UseDefaultProxy = true;
      UseDefaultCredentials = true;
      ProxyUri = null;
    }

    public bool IsEnabled { get; set; }

    public bool UseDefaultProxy { get; set; }

    public bool UseDefaultCredentials { get; set; }

    public ProxyCredential Credentials
    {
      get
      {
        // Assigned credentials are kept but ignored while UseDefaultCredentials is true; each read
        // wraps them in a new ProxyCredential.
        return (UseDefaultCredentials ? new ProxyCredential(CredentialCache.DefaultCredentials) : new ProxyCredential(_credentials));
      }

      set
      {
        _credentials = value.Credentials;
      }
    }

    public Uri ProxyUri { get; set; }
  }

}
