using System.Windows;
using PrisaTor.Applications.Concrete;
using PrisaTor.Applications.ViewModels;
using PrisaTor.Licensing.Models;

namespace PrisaTor.Applications.LicensedApp
{
    /// <summary>
    /// WPF application showing the licence view that matches the model's ViewState. Its exit code
    /// is 0 only when the model shuts it down after a successful check.
    /// </summary>
    internal class LicenseApplication : Application, IBootstrappedApp
    {
        private bool shutdownRequested;

        public LicenseViewModel Model { get; private set; }

        /// <summary>
        /// The flag is set before shutting down so the window's Closed handler does not replace
        /// this exit code with 1.
        /// </summary>
        void IBootstrappedApp.Shutdown(int exitCode)
        {
            this.shutdownRequested = true;
            DispatchService.Invoke(() => this.Shutdown(exitCode));
        }

        public int RunLicenseWindow(LicensedModule module)
        {
            // Closing the window does not end Run by itself; only an explicit Shutdown from the
            // model or the Closed handler does.
            this.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            this.Model = new LicenseViewModel(this) { ModuleID = module.ModuleID, ModuleVersion = module.ModuleVersion, callbackType = ApplicationCallBackType.Application };

            var window = new Window { Title = "License", Width = 520, Height = 360, WindowStartupLocation = WindowStartupLocation.CenterScreen, DataContext = this.Model };
            window.Content = ViewFor(this.Model.ViewState);
            // The view is swapped through DispatchService, since ViewState may change off the UI
            // thread.
            this.Model.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(LicenseViewModel.ViewState))
                    DispatchService.Invoke(() => window.Content = ViewFor(this.Model.ViewState));
            };
            window.Loaded += (s, e) => this.Model.OnLoad.Execute(null);
            // Closing the window by hand is no licence decision.
            window.Closed += (s, e) => { if (!this.shutdownRequested) this.Shutdown(1); };

            // Run returns the exit code passed to Shutdown.
            return this.Run(window);
        }

        /// <summary>
        /// Loading and Validated share LicenseView, NeedFile and Expired share ExpiredLicenseView,
        /// and any state not listed gets InvalidLicense.
        /// </summary>
        private static object ViewFor(LicenseViewState state)
        {
            switch (state)
            {
                case LicenseViewState.Loading:
                case LicenseViewState.Validated:
                    return new LicenseView();
                case LicenseViewState.Demo:
                    return new DemoLicenseView();
                case LicenseViewState.NeedFile:
                case LicenseViewState.Expired:
                    return new ExpiredLicenseView();
                case LicenseViewState.Tampered:
                    return new TamperedLicense();
                case LicenseViewState.ProductCode:
                    return new ProductCodeView();
                default:
                    return new InvalidLicense();
            }
        }
    }
}
