/*
 * Constant texts that name each sign-in type, and the messages the Security Credential constructor
 * puts into an ApiException when it refuses a username, password or type choice.
 */
namespace PrisaTor.DocuWare.Api.Localization.Authentication
{
	/// <summary>
	/// Texts of the sign-in types and of the credential checks.
	/// </summary>
	public static class Credential
	{
		public const string AUTHENTICATION_DOCUWARE_TITLE = "DocuWare";
		public const string AUTHENTICATION_DOCUWARE_DESCRIPTION = "DocuWare user name and password";
		public const string AUTHENTICATION_NTLM_TITLE = "Windows (NTLM)";
		public const string AUTHENTICATION_NTLM_DESCRIPTION = "The Windows account running this program";
		public const string AUTHENTICATION_ACTIVEDIRECTORY_TITLE = "Active Directory";
		public const string AUTHENTICATION_ACTIVEDIRECTORY_DESCRIPTION = "Active Directory user name, password and domain";
		/// <summary>
		/// The Credential constructor compares this text, ignoring case, with the chosen type's
		/// ToString() and rejects a match with INVALID_AUTHENTICATION_SELECTION.
		/// </summary>
		public const string AUTHENTICATION_CHOOSE_TITLE_CURRENT = "Choose an authentication type";
		/// <summary>
		/// Thrown for any blank username, whatever the type.
		/// </summary>
		public const string INVALID_USERNAME_FOR_INTERNAL_AUTHENTICATION = "A user name is required.";
		public const string INVALID_PASSWORD_FOR_INTERNAL_AUTHENTICATION = "A password is required for this authentication type.";
		public const string INVALID_AUTHENTICATION_SELECTION = "Choose an authentication type.";
	}
}
