/*
 * Reacts to this view's buttons through the running application as IBootstrappedApp: exit shuts
 * down with code 1 and closes the host window, another runs the model's RequestLicenseFile
 * command, and the third returns to product code entry.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrisaTor.Applications.LicensedApp
{
    /// <summary>
    /// Thsi view is shown when the license key provide an expired license.
    /// </summary>
    internal partial class ExpiredLicenseView : UserControl
    {
        /// <summary>
        /// Creates an instance of the <see cref="ExpiredLicenseView"/>
        /// </summary>
        public ExpiredLicenseView()
        {
            this.InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var app = Application.Current as IBootstrappedApp;
            if (app != null)
            {
                app.Shutdown(1);
            }
            // The host window is closed even when the application is not an IBootstrappedApp.
            var window = Window.GetWindow(this);
            if (window != null)
                window.Close();
        }

        /// <summary>
        /// Passes this view as the command parameter.
        /// </summary>
        private void Button_Click_GetLicense(object sender, RoutedEventArgs e)
        {
            (Application.Current as IBootstrappedApp).Model.RequestLicenseFile.Execute(this);
        }

        private void Button_Click_GoToProductCode(object sender, RoutedEventArgs e)
        {
            var app = Application.Current as IBootstrappedApp;
            // Clears the old code before switching views, so the product code view opens empty.
            app.Model.ProductCode = string.Empty;
            app.Model.ViewState = LicenseViewState.ProductCode;
        }
    }
}
