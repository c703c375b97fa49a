using System.Windows;
using System.Windows.Controls;

namespace PrisaTor.Applications.LicensedApp
{
    /// <summary>
    /// This view shows the messages from a correct demo.
    /// </summary>
    internal partial class DemoLicenseView : UserControl
    {
        /// <summary>
        /// Creates an instance of the <see cref="DemoLicenseView"/>
        /// </summary>
        public DemoLicenseView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only an IBootstrappedApp is asked to shut down, with exit code 1. The hosting window
            // is closed either way, and nothing is closed while the view sits in no window.
            var app = Application.Current as IBootstrappedApp;
            if (app != null)
            {
                app.Shutdown(1);
            }
            var window = Window.GetWindow(this);
            if (window != null)
                window.Close();

        }
    }
}
