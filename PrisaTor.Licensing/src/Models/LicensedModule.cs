namespace PrisaTor.Licensing.Models
{
    /// <summary>
    /// A module an application asks a licence for, or the module a licence validated.
    /// </summary>
    public class LicensedModule
    {
        public string ModuleID { get; set; }

        public string ModuleVersion { get; set; }

        public static LicensedModule FromLicModule(LicModule module)
        {
            if (module == null)
                return null;

            return new LicensedModule { ModuleID = module.ModuleID, ModuleVersion = module.ModuleVersion };
        }
    }
}
