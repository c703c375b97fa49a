using System;

namespace PrisaTor.DocuWare.Api.Security
{
	/// <summary>
	///     The Host to connect to.
	/// </summary>
	public class ServiceHost
	{
		/// <summary>
		///     Constructor
		/// </summary>
		public ServiceHost()
		{
			// The display name is "Default" until a later constructor replaces it.
			DisplayName = "Default";
		}


		/// <summary>
		///     Constructor
		/// </summary>
		public ServiceHost( Uri serviceuri ) : this()
		{
			ServiceUri = serviceuri;
		}
		/// <summary>
		///     Constructor
		/// </summary>
		/// <param name="serviceuri"></param>
		/// <param name="displayname"></param>
		public ServiceHost( Uri serviceuri, String displayname ) : this( serviceuri )
		{
			DisplayName = displayname;
		}

		/// <summary>
		///     The displayed name of the service.
		/// </summary>
		public String DisplayName { get; set; }

		/// <summary>
		///     What is the target of this instance?
		/// </summary>
		public Uri ServiceUri { get; set; }

		/// <summary>
		/// Name of the organization on this host.
		/// </summary>
		public string Organization { get; set; }
	}
}
