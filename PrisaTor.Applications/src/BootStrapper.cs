using System;
using System.Runtime.CompilerServices;
using PrisaTor.Applications.LicensedApp;
using PrisaTor.Applications.ViewModels;
using PrisaTor.Licensing.Models;

namespace PrisaTor.Applications
{
    /// <summary>
    /// Starts an application only when its module is licensed: directly when the licence checks
    /// out, else after the licence window closes with exit code 0.
    /// </summary>
    public static class BootStrapper
    {
        public static void Run(Action action, LicensedModule module)
        {
            var check = new LicenseViewModel(null) { ModuleID = module.ModuleID, ModuleVersion = module.ModuleVersion, callbackType = ApplicationCallBackType.ClassLibrary };
            check.CheckLicenseForBLS();

            if (check.ModuleIsValidated)
            {
                action();
                return;
            }

            // The licence window is WPF, which Mono cannot load.
            if (Type.GetType("Mono.Runtime") != null)
            {
                Console.Error.WriteLine($"No valid license was found for module [{module.ModuleID}] (license state: {check.ViewState}). " +
                                        "The license window cannot open because it needs WPF, which this runtime (Mono) cannot load; the application does not start.");
                return;
            }

            if (ShowLicenseWindow(module) == 0)
                action();
        }

        /// <summary>
        /// Kept apart from Run so that WPF types load only where this method runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int ShowLicenseWindow(LicensedModule module)
        {
            return new LicenseApplication().RunLicenseWindow(module);
        }
    }
}
