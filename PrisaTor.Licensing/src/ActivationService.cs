namespace PrisaTor.Licensing
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using PrisaTor.Licensing.Security.Hash;

    /// <summary>
    /// Works out a module's activation state from the license file, and falls back to the demo file
    /// when no license lists the module.
    /// </summary>
    public class ActivationService
    {
        /// <summary>
        /// Never throws: any exception is passed to onerror, if one is given, and the call then
        /// reports Unlicensed with a "not found" message.
        /// </summary>
        public ActivationResponse ValidateModule(string moduleid, string licensedirectory = null, Action<Exception> onerror = null)
        {
            try
            {
                string currentLicenseResourcePath = string.Empty;

                PrisaTor.Licensing.License licmodule = null;
                PrisaTor.Licensing.Models.DemoLicense mdemomodule = null;


                /* ------------------------------------------------------------ */
                /* GET CURRENT LICENSE INFORMATION                              */
                /* ------------------------------------------------------------ */
                if (LicenseFileService.HasValidLicenseResource(moduleid, null, licensedirectory))
                {
                    // This is the path stored in license.licx; it is needed later to rewrite the
                    // license when expiry is dynamic.
                    currentLicenseResourcePath = string.IsNullOrWhiteSpace(currentLicenseResourcePath) ? LicenseFileService.GetCurrentLicenseResourcePath(licensedirectory) : currentLicenseResourcePath;
                    licmodule = LicenseFileService.GetLicenseFromResource(moduleid, licensedirectory);
                }
                /* ------------------------------------------------------------ */
                /* GET CURRENT DEMO INFORMATION                                 */
                /* ------------------------------------------------------------ */
                else if (LicenseFileService.HasValidDemoResource(moduleid, licensedirectory))
                {
                    // Reached only when no license file lists this module.
                    mdemomodule = LicenseFileService.GetDemoFromResource(moduleid, licensedirectory);

                    // A missing demo reports Unlicensed, an expired one reports Expired.
                    if (mdemomodule == null || mdemomodule.Expired)
                        return new ActivationResponse { State = mdemomodule == null ? ModuleActivationState.Unlicensed : ModuleActivationState.Expired, Message = "No valid license or demo license available" };

                    licmodule = mdemomodule.Model;

                    // Demo results return here, so they skip the tamper and expiry checks below.
                    return new ActivationResponse { Module = PrisaTor.Licensing.Models.LicensedModule.FromLicModule(licmodule.Modules.FirstOrDefault(m => m.ModuleID == moduleid)), State = ModuleActivationState.Demo };
                }
                else
                    return new ActivationResponse { State = ModuleActivationState.Unlicensed, Message = "No valid license or demo license available" };

                // Without a stored path the license cannot be located or rewritten, so it counts
                // as unlicensed.
                if (string.IsNullOrWhiteSpace(currentLicenseResourcePath)) return new ActivationResponse { State = ModuleActivationState.Unlicensed, Message = "No valid license or demo license available" };



                if (licmodule != null)
                {
                    // The tamper check runs before module lookup, so a license with a wrong
                    // checksum is never reported as licensed or demo.
                    if (licmodule.IsLicenseTampered)
                        return new ActivationResponse { State = ModuleActivationState.Tampered, Message = "License has been tampered" };

                    // Module IDs match case-insensitively here.
                    var licencemod = licmodule.Modules?.FirstOrDefault(m => m.ModuleID.Equals(moduleid, System.StringComparison.OrdinalIgnoreCase));

                    if (licencemod != null)
                    {
                        // Any expiring module, even one not yet expired, is reported as Demo
                        // rather than Licensed.
                        if (licencemod.ExpireType != ELicExpireMode.NonExpiring)
                        {
                            // For dynamic expiry the license is written back through
                            // GetSerializedString, which recomputes the checksum and encrypts
                            // ExpireKey.
                            if (licencemod.IsModuleExpired())
                                return new ActivationResponse { State = ModuleActivationState.Expired, Message = "License has expired" };
                            else if (licencemod.ExpireType == ELicExpireMode.ExpireDynamic)
                            {
                                // update expiration license file
                                File.WriteAllText(currentLicenseResourcePath, licmodule.GetSerializedString());
                            }

                            return new ActivationResponse { State = ModuleActivationState.Demo, Module = PrisaTor.Licensing.Models.LicensedModule.FromLicModule(licencemod) };
                        }
                        else
                            return new ActivationResponse { State = ModuleActivationState.Licensed, Module = PrisaTor.Licensing.Models.LicensedModule.FromLicModule(licencemod) };
                    }
                    else
                        return new ActivationResponse { State = ModuleActivationState.Unlicensed, Message = "License file is missing or cannot be loaded" };

                }
            }
            catch (Exception ex)
            {
                // With no onerror the exception is dropped and only the fallback response below
                // remains.
                if (onerror != null)
                    onerror(ex);
            }

            // Also reached when the license branch ends with no license object.
            return new ActivationResponse { State = ModuleActivationState.Unlicensed, Module = null, Message = "No module with id [" + moduleid + "] found" };
        }



        
        /// <summary>
        /// Writes license.licx, which only points at licensesource. The file goes in
        /// licensedirectory, or beside the entry assembly when none is given.
        /// </summary>
        public void SetLicense(string licensesource, string licensedirectory = null, Action<Exception> onerror = null)
        {
            try
            {
                string licfilepath = null;

                if (licensedirectory == null)
                {                   
                    Assembly assembly = Assembly.GetEntryAssembly();
                    // GetEntryAssembly can return null in some hosts, so the executing assembly's
                    // folder is used instead.
                    if (assembly == null) assembly = Assembly.GetExecutingAssembly();
                    FileInfo fileInfo = new FileInfo(assembly.Location);

                    licfilepath = fileInfo.DirectoryName + "\\license.licx";
                }
                else
                {
                    licfilepath = licensedirectory + "\\license.licx";
                }

                // The empty file is created and closed at once, so the handle is released before
                // the StreamWriter opens it.
                if (!File.Exists(licfilepath))
                    File.Create(licfilepath).Close();

                if (File.Exists(licfilepath))
                {
                    using (StreamWriter file = new StreamWriter(licfilepath, false))
                    {
                        using (StringWriter stringwriter = new StringWriter())
                        {
                            using (var xmlwriter = new XmlTextWriter(stringwriter))
                            {
                                xmlwriter.Formatting = Formatting.Indented;
                                // The result is a single element, <license path="..."/>. It has no
                                // XML declaration, which GetCurrentLicenseResourcePath relies on.
                                xmlwriter.WriteStartElement("license");
                                xmlwriter.WriteStartAttribute("path");
                                xmlwriter.WriteValue(licensesource);
                                xmlwriter.WriteEndAttribute();
                                xmlwriter.WriteEndElement();


                                // The writer was opened with append false, so this replaces any
                                // earlier content.
                                file.WriteLine(stringwriter.ToString());
                            }
                        }

                        return;
                    }
                }

                // Reached only if the file still does not exist after the create attempt.
                throw new Exception("Please create the following file: " + licfilepath + " and ensure modify rights are allowed");

            }
            catch (Exception ex)
            {
                if (onerror != null)
                    onerror(ex);
            }
        }
    }
}
