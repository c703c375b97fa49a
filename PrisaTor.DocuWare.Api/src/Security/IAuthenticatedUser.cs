using PrisaTor.DocuWare.Api.customs;

namespace PrisaTor.DocuWare.Api.Security
{
    /// <summary>
    /// The signed-in user as the server reports them.
    /// </summary>
    public interface IAuthenticatedUser 
    {
        bool IsAdministrator { get; }

        string DBName { get; }

        // user name used for authentication
        string Name { get; }

        // organization extracted from name after the @ symbol ,  is empty if DocuWare Authentication
        string Organization { get; }

        // To get the basket of the logged on user 
        string DefaultWebBasket { get; }

        // reminder notification
        string Email { get; }

        // Set if an employee is out of office
        bool IsOutOfOffice { get; }

        /// <summary>
        /// Given as text, not as a date.
        /// </summary>
        string PasswordExpireNotification { get; }

        // what licensefile  0 - basic featuers  1 - Team PlusEdition 2 - Premium + Workgroup + Enterprise 
        string BookedLicense { get; }
    }
}
