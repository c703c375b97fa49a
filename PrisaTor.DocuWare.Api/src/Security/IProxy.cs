/*
 * Settable proxy options: enable flag, default proxy and credential flags, explicit credentials,
 * proxy URI.
 */
using System;

namespace PrisaTor.DocuWare.Api.Security
{
    public interface IProxy
    {
        bool IsEnabled { get; set; }

        bool UseDefaultProxy { get; set; }

        bool UseDefaultCredentials { get; set; }

        ProxyCredential Credentials { get; set; }

        Uri ProxyUri { get; set; }
    }
}
