/*
 * Code-behind for a license view whose button shuts an IBootstrappedApp application down with code
 * 1, then closes the hosting window.
 */
using System.Windows;
using System.Windows.Controls;

namespace PrisaTor.Applications.LicensedApp
{
    /// <summary>
    /// Interaction logic for LicenseView.xaml
    /// </summary>
    internal partial class LicenseView : UserControl
    {
        public LicenseView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (System.Windows.Application.Current as IBootstrappedApp)?.Shutdown(1);
            // GetWindow gives null when the control has no window, hence the null check.
            Window w = Window.GetWindow(this);
            w?.Close();
        }
    }
}
