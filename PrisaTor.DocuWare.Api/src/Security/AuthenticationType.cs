/*
 * A fixed set of authentication choices held as static instances. Each one pairs a localized title
 * with a description, and the private constructor stops any other instances from being made.
 * Credential compares against these fields by reference, and ToString returns the title, which
 * Credential also checks against a choose-title string.
 */
using PrisaTor.DocuWare.Api.Localization.Authentication;
using System;
using System.Collections.Generic;

namespace PrisaTor.DocuWare.Api.Security
{
	public sealed class AuthenticationType
  {
		AuthenticationType(String authtype, String description)
		{
			Current = authtype;
			Description = description;
		}

		public static List<AuthenticationType> OptionsForDropdown()
		{
			// Builds a new list on each call, in the order DocuWare, Ntlm, ActiveDirectory, so
			// callers can change it without affecting other callers.
			return new List<AuthenticationType>()
			{
				AuthenticationType.DocuWare,
				AuthenticationType.Ntlm,
				AuthenticationType.ActiveDirectory
			};
		}

		public String Current { get; private set; }

		public String Description { get; private set; }


		public static AuthenticationType DocuWare = new AuthenticationType(PrisaTor.DocuWare.Api.Localization.Authentication.Credential.AUTHENTICATION_DOCUWARE_TITLE, PrisaTor.DocuWare.Api.Localization.Authentication.Credential.AUTHENTICATION_DOCUWARE_DESCRIPTION);

		public static AuthenticationType Ntlm = new AuthenticationType(PrisaTor.DocuWare.Api.Localization.Authentication.Credential.AUTHENTICATION_NTLM_TITLE, PrisaTor.DocuWare.Api.Localization.Authentication.Credential.AUTHENTICATION_NTLM_DESCRIPTION);
		public static AuthenticationType ActiveDirectory = new AuthenticationType(PrisaTor.DocuWare.Api.Localization.Authentication.Credential.AUTHENTICATION_ACTIVEDIRECTORY_TITLE, PrisaTor.DocuWare.Api.Localization.Authentication.Credential.AUTHENTICATION_ACTIVEDIRECTORY_DESCRIPTION);

		/// <summary>
		/// ToString Override.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Current;
		}
  }
}
