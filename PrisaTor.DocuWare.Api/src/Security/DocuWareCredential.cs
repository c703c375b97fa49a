/*
 * Pairs a login credential with the service host it targets.
 */
namespace PrisaTor.DocuWare.Api.Security
{
	public class DocuWareCredential
	{
		public DocuWareCredential()
		{
			//get the login over with.
			Credential = Credential.CreateNtlmCredential();
			Host = new ServiceHost();
		}

		/// <summary>
		/// Calling this() first builds an NTLM credential, which can throw, before the given
		/// credential replaces it.
		/// </summary>
		public DocuWareCredential( Credential credential, ServiceHost host ) : this()
		{
			Credential = credential;
			Host = host;
		}

		public Credential Credential { get; set; }

		public ServiceHost Host { get; set; }
	}
}
