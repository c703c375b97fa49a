/*
 * Code-behind for a product code view: one button shuts the application down with code 1 and
 * closes its window, the other runs the application model's SetProductCode command.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PrisaTor.Applications.LicensedApp
{
    /// <summary>
    /// Interaction logic for ProductCodeView.xaml
    /// </summary>
    internal partial class ProductCodeView : UserControl
    {
        public ProductCodeView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (System.Windows.Application.Current as IBootstrappedApp)?.Shutdown(1);
            Window w = Window.GetWindow(this);
            w?.Close();
        }

        private void Button_Click_ProductCodeUpdate(object sender, RoutedEventArgs e)
        {
            // Any exception, including a NullReferenceException when the current application isn't
            // an IBootstrappedApp, is shown in a message box instead of propagating.
            try
            {
                ((System.Windows.Application.Current as IBootstrappedApp).Model.SetProductCode).Execute(null);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
