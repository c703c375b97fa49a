namespace PrisaTor.Licensing
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using PrisaTor.Licensing.Models;
    using PrisaTor.Licensing.Serialization.Xml;

    /// <summary>
    /// license.licx holds only the path of the real license file; demo.licx holds an encrypted
    /// expiry date. Both sit in the given directory or beside the entry assembly.
    /// </summary>
    public static class LicenseFileService
    {
        /// <summary>
        /// Returns an empty string when there is no entry assembly or its version info cannot be
        /// read.
        /// </summary>
        private static string GetProductName()
        {
            string tret = "";

            try
            {
                Assembly assembly = Assembly.GetEntryAssembly();
                if (assembly != null)
                {
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

                    return string.Format("{0}", versionInfo.ProductName);
                }
            }
            catch { }

            return tret;
        }

        /// <summary>
        /// A license file listing the module takes priority over the demo. An unreadable or expired
        /// demo gives null.
        /// </summary>
        public static License GetLicenseForModuleId(string ModuleID, string directory = null)
        {
            License retlicense = new License();

            if (HasValidLicenseResource(ModuleID, null, directory))
                return GetLicenseFromResource(ModuleID, directory);
            else if (HasValidDemoResource(ModuleID, directory))
            {
                var dmodel = GetDemoFromResource(ModuleID, directory);

                if (dmodel == null || dmodel.Expired)
                    return null;

                return dmodel.Model;
            }

            return null;
        }

        public static LicModule GetModuleForModuleId(string ModuleID, string directory = null)
        {
            try
            {
                var lc = GetLicenseForModuleId(ModuleID, directory);

                // This throw is inside the try, so the catch rethrows it and callers receive this
                // message.
                if (lc == null)
                    throw new NullReferenceException("License not found! Open the UI and enter location for a valid license file containing module [" + ModuleID + "]");


                return lc?.Modules.FirstOrDefault(m => m.ModuleID.Equals(ModuleID, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex) { throw ex; }
        }

        public static Models.Expiry GetModuleExpirationDetails(string ModuleID, string directory = null)
        {
            try
            {
                var lc = GetLicenseForModuleId(ModuleID, directory);

                if (lc == null)
                    return null;


                // This match is exact and case-sensitive.
                var module = lc.Modules?.FirstOrDefault(m => m.ModuleID.Equals(ModuleID));


                // Serial modules read their expiry from the activation key using
                // "moduleid-customernumber". For example, module "M1" with customer "42" gives
                // "M1-42".
                if (module.ModuleType == ELicModuleType.Serial)
                    return new Expiry { ExpiryType = ELicExpireMode.ExpireStatic, Expires = ((System.Security.Cryptography.ActivationKey)module.Value).GetExpirationDate(module.ModuleID + "-" + lc.Client?.CustomerNumber) };

                if (module.ExpireType != ELicExpireMode.NonExpiring)
                    return new Expiry { ExpiryType = module.ExpireType, Expires = module.GetExpiration() };
                else
                    return new Expiry { ExpiryType = ELicExpireMode.NonExpiring, Expires = DateTime.MaxValue };
            }
            catch (Exception ex) { throw ex; }
        }










        /// <summary>
        /// Same write as SetLicense, but returns a result: false only when an exception reaches the
        /// outer catch.
        /// </summary>
        public static bool StoreLicensePath(string licensepath, string directory = null, Action<Exception> onerror = null)
        {
            try
            {
                string licfilepath = null;

                if (directory == null)
                {
                    Assembly assembly = Assembly.GetEntryAssembly();
                    if (assembly == null) assembly = Assembly.GetExecutingAssembly();
                    FileInfo fileInfo = new FileInfo(assembly.Location);
                    licfilepath = fileInfo.DirectoryName + "\\license.licx";
                }
                else
                {
                    licfilepath = directory + "\\license.licx";
                }

                if (!File.Exists(licfilepath))
                    File.Create(licfilepath).Close();

                if (File.Exists(licfilepath))
                {
                    try
                    {
                        using (StreamWriter file = new StreamWriter(licfilepath, false))
                        {
                            using (StringWriter stringwriter = new StringWriter())
                            {
                                using (var xmlwriter = new XmlTextWriter(stringwriter))
                                {
                                    xmlwriter.Formatting = Formatting.Indented;
                                    xmlwriter.WriteStartElement("license");
                                    xmlwriter.WriteStartAttribute("path");
                                    xmlwriter.WriteValue(licensepath);
                                    xmlwriter.WriteEndAttribute();
                                    xmlwriter.WriteEndElement();


                                    file.WriteLine(stringwriter.ToString());
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Write errors are swallowed by the inner catch above, so true here means only
                    // that the file exists.
                    return true;
                }

                throw new Exception("Please create the following file: " + licfilepath + " and ensure modify rights are allowed");
            }
            catch (Exception ex)
            {
                if (onerror != null)
                    onerror(ex);
            }

            return false;
        }

        #region validate license file
        /// <summary>
        /// True when the license deserializes and lists the module, matched case-insensitively.
        /// Tampering and expiry are not checked here.
        /// </summary>
        public static bool HasValidLicenseResource(string moduleid, string alias = null, string directory = null)
        {
            License license = GetLicenseFromResource(moduleid, directory);

            if (license == null)
                return false;

            var lmod = license.Modules?.FirstOrDefault(m => m.ModuleID.Equals(moduleid, StringComparison.OrdinalIgnoreCase));

            if (lmod == null)
                return false;

            return true;
        }

        /// <summary>
        /// Returns the path attribute of license.licx. A missing file, unreadable XML or a missing
        /// attribute all give an empty string.
        /// </summary>
        public static string GetCurrentLicenseResourcePath(string directory = null)
        {
            try
            {
                // license file is stored here that's used as a resource
                string file = null;

                if (directory == null)
                {
                    Assembly assembly = Assembly.GetEntryAssembly();
                    if (assembly == null) assembly = Assembly.GetExecutingAssembly();

                    FileInfo fileInfo = new FileInfo(assembly.Location);
                    file = fileInfo.DirectoryName + "\\license.licx";
                }
                else
                {
                    file = directory + "\\license.licx";
                }

                if (File.Exists(file))
                {
                    using (StreamReader sr = new StreamReader(file))
                    {
                        string s = sr.ReadToEnd();

                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(s);
                        // ChildNodes[0] is the first node, so the file must not begin with an XML
                        // declaration.
                        XmlNode root = doc.ChildNodes[0];
                        if (root != null)
                        {
                            foreach (XmlAttribute att in root.Attributes)
                            {
                                if (att.Name.Equals("path", StringComparison.OrdinalIgnoreCase))
                                {
                                    return att.Value;
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            return string.Empty;
        }

        /// <summary>
        /// Loads the license named by license.licx. Any failure, including a blank path, gives
        /// null.
        /// </summary>
        internal static License GetLicenseFromResource(string moduleid, string directory = null)
        {
            try
            {
                string file = GetCurrentLicenseResourcePath(directory);

                if (File.Exists(file))
                {
                    // FileShare.ReadWrite lets the file be read while another handle has it open
                    // for writing.
                    using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader sr = new StreamReader(fileStream))
                        {
                            string s = sr.ReadToEnd();

                            License lic = s.DeSerialize<License>();
                            return lic;
                        }
                    }
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// A demo counts only when it builds successfully and has not expired.
        /// </summary>
        public static bool HasValidDemoResource(string moduleid, string directory = null)
        {
            DemoLicense demo = GetDemoFromResource(moduleid, directory);

            if (demo == null)
                return false;

            if (demo.Expired)
                return false;

            return true;
        }

        /// <summary>
        /// Builds an in-memory single-module demo license. The expiry comes from the encrypted
        /// "lcmod" attribute on the first node of demo.licx.
        /// </summary>
        internal static DemoLicense GetDemoFromResource(string moduleid, string directory = null)
        {
            try
            {
                string file = null;

                if (directory == null)
                {
                    Assembly assembly = Assembly.GetEntryAssembly();
                    if (assembly == null) assembly = Assembly.GetExecutingAssembly();

                    FileInfo fileInfo = new FileInfo(assembly.Location);
                    file = fileInfo.DirectoryName + "\\demo.licx";
                }
                else
                {
                    file = directory + "\\demo.licx";
                }

                if (File.Exists(file))
                {
                    string content = string.Empty;
                    XmlNode root = null;

                    using (StreamReader sr = new StreamReader(file))
                    {
                        content = sr.ReadToEnd();
                    }

                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(content);
                    root = doc.ChildNodes[0];
                    if (root != null)
                    {
                        foreach (XmlAttribute att in root.Attributes)
                        {
                            if (att.Name.Equals("lcmod", StringComparison.OrdinalIgnoreCase))
                            {
                                string expiry = att.Value;

                                expiry = DESx3Encryption.Decrypt(expiry, "<demo-passphrase>");

                                // Only a value that decrypts to a parseable date produces a demo;
                                // anything else leads to null.
                                if (IsDate(expiry))
                                {
                                    // Parsing uses the current culture, so a date written under
                                    // another culture may parse differently or fail.
                                    var ci = CultureInfo.CurrentCulture ?? CultureInfo.CurrentUICulture;
                                    DateTime expires = DateTime.Parse(expiry, ci.DateTimeFormat);
                                    Trace.TraceInformation("Current culture from LicenseFileService: " + ci.IetfLanguageTag);
                                    License license = new License();

                                    license.Client = new LicenseClient();
                                    license.Client.Organization = "Demo Use Only [expires: " + expires.ToShortDateString() + "]";

                                    license.Owner = new LicenseOwner { SupportContact = new Contact { ContactName = "Support", Email = "support@vendor.example?subject=Product", URL = "www.vendor.example", Phone = "(555)-555-0100" } };
                                    license.Owner.Organization = "Example Vendor";
                                    license.Owner.Address.Street = "100 Main St";
                                    license.Owner.Address.City = "Springfield";
                                    license.Owner.Address.State = "ST";
                                    license.Owner.Address.ZipCode = "00000";

                                    LicModule newmod = new LicModule();
                                    newmod.Activated = true;
                                    newmod.ActivationType = ELicActivationMode.NoActivation;
                                    newmod.ExpireType = ELicExpireMode.ExpireStatic;
                                    newmod.ModuleID = moduleid;
                                    newmod.ModuleName = moduleid;
                                    // ExpireKey is stored as the expiry date text in the current
                                    // culture.
                                    newmod.ExpireKey = expires.ToString();
                                    newmod.Demo = true;
                                    license.Modules.Add(newmod);

                                    // Sealing sends the license through a serialize/deserialize
                                    // round trip, so it is handled the same way as one loaded from
                                    // a file. If sealing fails, Model is null.
                                    license = SealLicense(license); return new DemoLicense { Model = license, Expires = expires };
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception) {

                
            }

            return null;
        }
        
        /// <summary>
        /// Culture-dependent, like the DateTime.Parse call that follows it.
        /// </summary>
        public static bool IsDate(string value)
        {
            try
            {
                var dt = default(DateTime);

                return DateTime.TryParse(value, out dt);
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Returns null on any failure, so callers must check the result.
        /// </summary>
        internal static License SealLicense(License source)
        {
            try
            {
                return source.Serialize<License>().DeSerialize<License>(); // Extension-Method
            }
            catch{}

            return null;
        }
        #endregion
    }
}
