using DocuWare.Platform.ServerClient;

namespace PrisaTor.DocuWare.Api.REST
{
    /// <summary>
    /// Contract for objects that hold a platform ServiceConnection and UserInfo. The basket
    /// receives one as its agent.
    /// </summary>
    public interface IRestConnected
    {
        /// <summary>
        /// Store the connection locally, instead of having to create it each time
        /// </summary>
        ServiceConnection ServiceConnection
        {
            get;
            set;
        }

        /// <summary>
        /// Store the user locally, instead of having to get the user each time
        /// </summary>
        UserInfo UserInfo
        {
            get;
            set;
        }

    }//cls
}//ns
