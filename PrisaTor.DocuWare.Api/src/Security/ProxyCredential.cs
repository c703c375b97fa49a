using System.Net;

namespace PrisaTor.DocuWare.Api.Security
{
	/// <summary>
	///     Networking Credential Information.
	/// </summary>
	public class ProxyCredential
	{
		/// <summary>
		///     Constructor
		/// </summary>
		/// <param name="credentials"></param>
		public ProxyCredential( ICredentials credentials )
		{
			Credentials = credentials;
		}

		/// <summary>
		///     Constructor
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="domain"></param>
		public ProxyCredential( string username, string password, string domain )
		{
			// Username, password and domain are wrapped as network credentials for the proxy.
			Credentials = new NetworkCredential( username, password, domain );
		}

		/// <summary>
		///     Constructor
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		public ProxyCredential( string username, string password )
		{
			// No domain is given, so the proxy sees only username and password.
			Credentials = new NetworkCredential( username, password );
		}

		/// <summary>
		///     If there credentials are required.
		/// </summary>
		public ICredentials Credentials { get; private set; }
	}
}
