using PrisaTor.Applications.ViewModels;

namespace PrisaTor.Applications
{
    /// <summary>
    /// The application hosting the licence views; it exits with 0 only when the licence checks out.
    /// </summary>
    internal interface IBootstrappedApp
    {
        LicenseViewModel Model { get; }

        void Shutdown(int exitCode);
    }

    /// <summary>
    /// Kind of host running the licence check; ClassLibrary and Service never pause or shut down.
    /// </summary>
    public enum ApplicationCallBackType
    {
        Application,
        ClassLibrary,
        Service
    }

    /// <summary>
    /// Licence state shown by the licence views.
    /// </summary>
    public enum LicenseViewState
    {
        Loading,
        NeedFile,
        Validated,
        Demo,
        Expired,
        Tampered,
        ProductCode
    }
}
