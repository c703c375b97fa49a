/*
 * Returned by IAgent.Connect: a success flag, a result text and the authenticated user.
 */
using PrisaTor.DocuWare.Api.Security;
using System;

namespace PrisaTor.DocuWare.Api.Security
{
	public class AuthenticatedEventArgs : EventArgs
	{
		public bool IsAuthenticated { get;set; }
		public string ResultText { get; set; }
		public IAuthenticatedUser AuthenticatedAs { get; set; }
	}
}
