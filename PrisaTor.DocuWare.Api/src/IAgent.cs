using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using PrisaTor.Security;
using PrisaTor.DocuWare.Api.Organizations;
using PrisaTor.DocuWare.Api.trace;
using PrisaTor.DocuWare.Api.Security;

namespace PrisaTor.DocuWare.Api
{
	/// <summary>
	/// DocuWare Initial Object.
	/// </summary>
	public interface IAgent : IDisposable
	{
		/// <summary>
		/// The base URL with the port appended
		/// </summary>
		String BaseUriWithPort { get; }

		/// <summary>
		/// The base URL w/o the port. 
		/// This is needed for URIs where the browser is the host as to not conflict with the browser.
		/// </summary>
		String BaseUriWithoutPort { get; }

		/// <summary>
		/// The Networking Proxy
		/// </summary>
		IProxy Proxy { get; }

		/// <summary>
		/// Is Connected to a DocuWare Server
		/// </summary>
		Boolean IsConnected { get; }

		/// <summary>
		///     Connects to the selected host to get authentication type and verify Host/Service requested
		/// </summary>
		/// <param name="service">The Host to connect with.</param>
		/// <param name="credentials">The username and password.</param>
		/// <returns></returns>
		AuthenticatedEventArgs Connect(ServiceHost service, Credential credentials);

		/// <summary>
		///     Connects to the selected host to get authentication type and verify Host/Service requested
		/// </summary>
		/// <param name="service">The Host to connect with.</param>
		/// <param name="credentials">The username and password.</param>
		/// <returns></returns>
		Task<AuthenticatedEventArgs> ConnectAsync(ServiceHost service, Credential credentials);

		/// <summary>
		/// Pull the authentication types for an HTML Drop-Down Object 
		/// </summary>
		/// <returns></returns>
		List<AuthenticationType> GetAuthenticationTypesForDropDown();

		/// <summary>
		/// Information for what is authenticated
		/// </summary>
		IAuthenticatedUser CurrentUser { get; }

		/// <summary>
		///     Clear Cookies and session information.
		/// </summary>
		void Disconnect();

		/// <summary>
		///     Clear Cookies and session information.
		/// </summary>
		Task DisconnectAsync();

		/// <summary>
		///     List available Organizations
		/// </summary>
		List<IOrganization> GetOrganizations();

		/// <summary>
		///     List available Organizations
		/// </summary>
		Task<List<IOrganization>> GetOrganizationsAsync();

		/// <summary>
		///     Retrieve specific organization defined by GUID - Id
		/// </summary>
		/// <param name="id">Unique GUID</param>
		/// <returns></returns>
		IOrganization GetOrganization(String id);

		/// <summary>
		///     Retrieve specific organization defined by GUID - Id
		/// </summary>
		/// <param name="id">Unique GUID</param>
		/// <returns></returns>
		Task<IOrganization> GetOrganizationAsync(String id);

		/// <summary>
		///     Title of the repository
		/// </summary>
		String Title { get; }

		/// <summary>
		///     Description of the repository
		/// </summary>
		String Description { get; }

		/// <summary>
		///     The manufacturer
		/// </summary>
		String Manufacturer { get; }

		/// <summary>
		///     Version of the service running.
		/// </summary>
		String Version { get; }
	}
}
