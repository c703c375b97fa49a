using PrisaTor.Applications;
using PrisaTor.Licensing.Models;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace LorriTo.Process.Server.Manager
{
	internal static class Program
	{
		/// <summary>
		/// Sent with the file version to the license check.
		/// </summary>
		private const string LIC_MODULE_ID = "KC DWH PS V7.0.0.0";

		/// <summary>
		///  The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// Must run before any form is created; Windows Forms throws once the first window
			// exists.
			Application.SetCompatibleTextRenderingDefault(false);
			
            // get the version of this app
            FileVersionInfo foInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            // call the boot strapper and pass the method to proceed with if all if okay and or the licensing options
            BootStrapper.Run(new Action(RunApp), new LicensedModule { ModuleID = LIC_MODULE_ID, ModuleVersion = foInfo.FileVersion });
        }

        [STAThread]
        static void RunApp()
		{
			// Set before the main form opens so that all serialization it triggers uses this
			// setting.
			VelriLix.Serialization.Convertor.Settings.StripXmlNameSpaces = false;

			Application.Run(new frmMain());
		}
	}
}
