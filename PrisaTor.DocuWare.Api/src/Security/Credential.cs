using System;
using System.Security.Principal;
using PrisaTor.DocuWare.Api.Localization.Authentication;
using PrisaTor.Security;

namespace PrisaTor.DocuWare.Api.Security
{
	/// <summary>
	///     Encapsulation of the Username and Password
	/// </summary>
	[Serializable()]
	public class Credential
	{
		/// <summary>
		///     Constructor to set user and password.
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="authenticationtype"></param>
		public Credential( String username, String password, AuthenticationType authenticationtype )
		{
			// A blank username is always rejected, whatever the sign-in type.
			if( String.IsNullOrWhiteSpace( username ) )
			{
				throw new ApiException( PrisaTor.DocuWare.Api.Localization.Authentication.Credential.INVALID_USERNAME_FOR_INTERNAL_AUTHENTICATION );
			}
			// Only DocuWare and Ntlm may pass a null password, and the check compares instance
			// references.
			if( password == null && authenticationtype != AuthenticationType.DocuWare && authenticationtype != AuthenticationType.Ntlm )
			{
				throw new ApiException( PrisaTor.DocuWare.Api.Localization.Authentication.Credential.INVALID_PASSWORD_FOR_INTERNAL_AUTHENTICATION );
			}

			// Rejects a type whose title matches the "choose" prompt title.
			if( authenticationtype.ToString().Equals( PrisaTor.DocuWare.Api.Localization.Authentication.Credential.AUTHENTICATION_CHOOSE_TITLE_CURRENT, StringComparison.InvariantCultureIgnoreCase ) )
			{
				throw new ApiException( PrisaTor.DocuWare.Api.Localization.Authentication.Credential.INVALID_AUTHENTICATION_SELECTION );
			}
			Username = username;
			// The password is cast to SecurityString, so it is also stored when it is null.
			Password = ( SecurityString )password;
			AuthenticationType = authenticationtype;
		}

		/// <summary>
		///     Constructor for authentication type.
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="authenticationtype"></param>
		/// <param name="domain"></param>
		public Credential( String username, String password, AuthenticationType authenticationtype, String domain )
			: this( username, password, authenticationtype )
		{
			// The domain is set after the base checks have passed.
			Domain = domain;
		}

      
		/// <summary>
		///     Helper Constructor
		/// </summary>
		/// <param name="username"></param>
		/// <param name="authenticationtype"></param>
		public Credential( String username, AuthenticationType authenticationtype )
			: this( username, null, authenticationtype )
		{
		}

		/// <summary>
		///     Helper Constructor defaults to DocuWare Authentication with credential
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		public Credential( String username, String password )
			: this( username, password, AuthenticationType.DocuWare )
		{
		}

		/// <summary>
		///     Helper Constructor defaults to Active Directory Authentication, with credential.
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="domain"></param>
		public Credential( String username, String password, string domain )
			: this( username, password, AuthenticationType.ActiveDirectory )
		{
			// Active Directory is chosen here, so a null password throws in the base constructor.
			Domain = domain;
		}

		/// <summary>
		///     Take the current windows identity and create a credential without a password.
		/// </summary>
		/// <returns></returns>
		public static Credential CreateNtlmCredential()
		{
			// Uses the Windows login running this process, so no password is needed.
			var identity = WindowsIdentity.GetCurrent();
			
			// Anonymous or guest identities are refused.
			if( identity.IsAuthenticated && !identity.IsGuest )
			{
				return new Credential( identity.Name, AuthenticationType.Ntlm );
			}
			else
			{
				throw new ApiException( "Unable to validate windows identity." );
			}
		}
		
		/// <summary>
		///     Username
		/// </summary>
		public String Username { get; set; }

		/// <summary>
		///     Password.
		/// </summary>
		public SecurityString Password { get; set; }

		/// <summary>
		///     Domain associated.
		/// </summary>
		public String Domain { get; set; }

		/// <summary>
		/// Compared by reference against the static instances, so it must be one of them.
		/// </summary>
		public AuthenticationType AuthenticationType { get; set; }
	}
}
