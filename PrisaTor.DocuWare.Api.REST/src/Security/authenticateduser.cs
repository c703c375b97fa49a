using System.Security.Principal;
using PrisaTor.DocuWare.Api.Security;
using PrisaTor.Logging;
using DocuWare.Platform.ServerClient;


namespace PrisaTor.DocuWare.Api.REST.Security
{
  /// <summary>
  /// Snapshot of the signed-in user's details, taken once when constructed from an already
  /// connected agent.
  /// </summary>
  class authenticateduser : PrisaTor.Logging.TraceLogger, PrisaTor.DocuWare.Api.Security.IAuthenticatedUser, IRestConnected
  {
    private UserInfo docuwareuser;
    private PrisaTor.DocuWare.Api.Security.Credential Credentials;
    public authenticateduser(PrisaTor.DocuWare.Api.Security.Credential credentials, IRestConnected agent)
    {
      Credentials = credentials;
      ServiceConnection = agent.ServiceConnection;
      UserInfo = agent.UserInfo;
      // Uses the first organization of the connection; with none, Organization is an empty string.
      Organization = (agent.ServiceConnection.Organizations.Length > 0 ? agent.ServiceConnection.Organizations[0].Id : "");
      // Without UserInfo, the user detail properties stay null and IsOutOfOffice stays false.
      if (UserInfo != null)
      {
        DBName = UserInfo.User.DBName;
        Name = UserInfo.User.Name;
        DefaultWebBasket = UserInfo.User.DefaultWebBasket;
        Email = UserInfo.User.EMail;
        IsOutOfOffice = UserInfo.User.OutOfOffice.IsOutOfOffice;
        PasswordExpireNotification = UserInfo.LoginInfo.PasswordExpireNotification;
        // The licence is stored as its string form, not the DocuWare value.
        BookedLicense = UserInfo.LoginInfo.BookedLicense.ToString();
      }
    }
    /// <summary>
    /// Check if the user is an Administrator.
    /// </summary>
    public bool IsAdministrator { get; private set; }

    /// <summary>
    /// Get the username login.
    /// </summary>
    public string DBName { get; private set; }

    /// <summary>
    /// Get the User Fullname.
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Get the DocuWare organization.
    /// </summary>
    public string Organization { get; private set; }

    /// <summary>
    /// Get the DefaultWebBasket.
    /// </summary>
    public string DefaultWebBasket { get; private set; }

    /// <summary>
    /// Get the Email.
    /// </summary>
    public string Email { get; private set; }

    /// <summary>
    /// Get the IsOutOfOffice.
    /// </summary>
    public bool IsOutOfOffice { get; private set; }

    /// <summary>
    /// Get the PasswordExpireNotification.
    /// </summary>
    public string PasswordExpireNotification { get; private set; }

    /// <summary>
    /// Get the BookedLicense.
    /// </summary>
    public string BookedLicense { get; private set; }
    /// <summary>
    /// Shared with the agent and settable, so it can later differ from the snapshot values above.
    /// </summary>
    public global::DocuWare.Platform.ServerClient.ServiceConnection ServiceConnection { get; set; }
    public UserInfo UserInfo {get; set;}
  }

}
