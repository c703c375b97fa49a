/*
 * Backs a license window: it holds a License model, bound state (module id, version, product code,
 * busy flag, view state) and three commands. OnLoad runs ExecuteOnLoad on a background task, which
 * tries a valid license resource, then a demo resource, then a typed product code, and sets
 * ViewState and ModuleIsValidated. For callback types other than ClassLibrary and Service, a
 * validated result shuts the bootstrapped app down after a short pause. SetProductCode and
 * RequestLicenseFile write or record a license through LicenseFileService and then rerun
 * ExecuteOnLoad. CheckLicenseForBLS runs the same checks synchronously against an optional
 * directory, with no waits and no shutdown.
 */
using PrisaTor.Applications.Commands;
using PrisaTor.Applications.Concrete;
using PrisaTor.Licensing;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PrisaTor.Applications.ViewModels
{
    internal class LicenseViewModel : BindableUI
    {
        /// <summary>
        /// Host of the application, used only to call Shutdown after a check succeeds in
        /// ExecuteOnLoad.
        /// </summary>
        private IBootstrappedApp Bootstrapped;

        public LicenseViewModel(IBootstrappedApp applicationbase)
        {
            this.Bootstrapped = applicationbase;
            // Starts busy so the view shows progress until a check path clears the flag in its
            // finally block.
            this.IsBusy = true;

            // init License to something small
            this.Model = new License();
            // Placeholder owner details give the view something to bind before a real license is
            // read; the load paths replace Model as a whole.
            this.Model.Owner.SupportCode = "";
            this.Model.Owner.Organization = "Northwind Labs";
            this.Model.Owner.SupportContact = new PrisaTor.Licensing.Contact()
            {
                Email = "proservices@northwind.example",
                Phone = "1+ (555)010-0100",
                URL = "http://www.northwind.example",
            };
            this.Model.Owner.Address = new PrisaTor.Licensing.Address()
            {
                City = "Anytown",
                State = "WA",
                ZipCode = "00000",
                CountryCode = "US",
                Street = "100 Main St"
            };

            // Every command can always execute, and each handler is async void, so each one
            // catches its own exceptions instead of returning a task to the command.
            this.OnLoad = new ActionCommand((x) => this.ExecuteOnLoad(x), (x) => true);
            this.RequestLicenseFile = new ActionCommand((x) => this.GetLicenseFile(x), (x) => true);
            this.SetProductCode = new ActionCommand((x) => this.ApplyProductCode(x), (x) => true);

            // Loading with ModuleIsValidated false is the starting state; only the check paths in
            // this class can set it to true, because the setter is private.
            this.ViewState = LicenseViewState.Loading;
            this.ModuleIsValidated = false;
        }

        #region Properites bound to the View

        /// <summary>
        /// Path of the license file; ExecuteOnLoad fills it from the service when it is blank, and
        /// the FirstAccess rewrite writes back to this path.
        /// </summary>
        public string LicenseFile
        {
            get { return this.GetValue<string>(nameof(this.LicenseFile)); }
            set { this.SetValue(value, nameof(this.LicenseFile)); }
        }

        /// <summary>
        /// Key for every LicenseFileService lookup and the prefix of every activation-key payload,
        /// such as "ABC-" for module ABC; nothing in this class assigns it.
        /// </summary>
        public string ModuleID
        {
            get { return this.GetValue<string>(nameof(this.ModuleID)); }
            set { this.SetValue(value, nameof(this.ModuleID)); }
        }

        /// <summary>
        /// Set/calculate this once.. so we can put it in the View, if there is an expiration date on the license.
        /// </summary>
        public string ModuleExpireDate
        {
            get { return this.GetValue<string>(nameof(this.ModuleExpireDate)); }
            set { this.SetValue(value, nameof(this.ModuleExpireDate)); }
        }

        /// <summary>
        /// Status of the License.
        /// </summary>
        public bool ModuleIsValidated
        {
            get { return this.GetValue<bool>(nameof(this.ModuleIsValidated)); }
            private set { this.SetValue(value, nameof(this.ModuleIsValidated)); }
        }

        /// <summary>
        /// Checked against the module's supported version only for non-expiring modules; when it is
        /// blank, that check is skipped and the result is NeedFile.
        /// </summary>
        public string ModuleVersion
        {
            get { return this.GetValue<string>(nameof(this.ModuleVersion)); }
            set { this.SetValue(value, nameof(this.ModuleVersion)); }
        }

        /// <summary>
        /// Text of an activation key, converted to ActivationKey for verification; ApplyProductCode
        /// may replace it with a re-issued key.
        /// </summary>
        public string ProductCode
        {
            get { return this.GetValue<string>(nameof(this.ProductCode)); }
            set { this.SetValue(value, nameof(this.ProductCode)); }
        }

        public bool IsBusy
        {
            get { return this.GetValue<bool>(nameof(this.IsBusy)); }
            set { this.SetValue(value, nameof(this.IsBusy)); }
        }
        #endregion

        /// <summary>
        /// Validates the typed code and stores it in the license. With no license yet, it builds
        /// one bound to this machine and writes it to a new file. With a license whose customer
        /// number the key does not match, it re-checks the key against the machine name and, when
        /// the key carries option bytes, takes them as the customer number. It then writes the key
        /// into the module, pauses two seconds and reloads. Every failure ends in one generic
        /// message box.
        /// </summary>
        private async void ApplyProductCode(object parameter)
        {
            try
            {
                // A null license here means none exists for ModuleID yet, which selects the
                // create-new path below.
                var license = LicenseFileService.GetLicenseForModuleId(this.ModuleID, null);
                var code = (ActivationKey)this.ProductCode;
                // A conversion that yields no key is reported the same way as a key that fails
                // verification.
                if (code == null)
                {
                    throw new Exception("Invalid product key provided");
                }
                if (license == null)
                {
                    // Machine-bound keys are verified against ModuleID plus a dash and the
                    // upper-cased machine name; for example, module ABC on machine pc1 checks
                    // "ABC-" with "PC1".
                    if(!code.Verify($"{this.ModuleID}-", Environment.MachineName.ToUpperInvariant()))
                    {
                        throw new Exception("Invalid Product key provided");
                    }                    
                    var expirationdate = code.GetExpirationDate($"{this.ModuleID}-", Environment.MachineName.ToUpperInvariant());
                    var newlicense = new License();
                    newlicense.Client = new LicenseClient();

                    newlicense.Client.Organization = $"Subscription [expires: {expirationdate.ToShortDateString()}]";
                    // The machine name is the default customer number; option bytes carried by the
                    // key override it, decoded with the platform default encoding.
                    newlicense.Client.CustomerNumber = Environment.MachineName.ToUpper();
                    var bytes = code.GetOptions($"{this.ModuleID}-", Environment.MachineName.ToUpperInvariant());
                    if (bytes != null)
                    {
                        newlicense.Client.CustomerNumber = System.Text.Encoding.Default.GetString(bytes);                        
                    }
                    newlicense.Owner = new LicenseOwner()
                    {
                        SupportContact = new Contact()                                                   
                        {
                            ContactName="Support",
                            Email = "support@northwind.example?subject=LorriTo",
                            URL = "www.northwind.example",
                            Phone = "(555)-010-0100"
                        }
                    };
                    newlicense.Owner.Organization = "Northwind Labs";
                    newlicense.Owner.Address.Street = "100 Main St";
                    newlicense.Owner.Address.City = "Anytown";
                    newlicense.Owner.Address.State = "WA";
                    newlicense.Owner.Address.ZipCode = "00000";                   

                    var module = new LicModule();                    
                    module.Activated = true;
                    module.ActivationType = ELicActivationMode.PublicKeyToken;
                    module.ExpireType = ELicExpireMode.NonExpiring;
                    module.ModuleID = this.ModuleID;
                    module.ModuleName = this.ModuleID;
                    module.ModuleType = ELicModuleType.UserAddon;
                    // The stored key is re-issued for "{ModuleID}-{CustomerNumber}", the same
                    // string the UserAddon check in ExecuteOnLoad verifies against, so the next
                    // load accepts it.
                    module.Value = new ActivationKey(expirationdate, $"{this.ModuleID}-{newlicense.Client.CustomerNumber}").ToString();
                    newlicense.Modules.Add(module);
                    // A new file is written only when no current license resource exists; its
                    // target is product.license in a folder under CommonApplicationData named
                    // after ProductName.
                    if (!File.Exists(LicenseFileService.GetCurrentLicenseResourcePath()))
                    {
                        var file = new FileInfo($"{ Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\\DWAddons\\{this.ProductName}\\product.license");
                        // The product's folder must already exist; if it does not, the method
                        // stops here with an exception.
                        if(file.Directory == null || !file.Directory.Exists)
                        {
                            throw new Exception($"Unable to apply product code for non-existing licensed product with product name [{this.ProductName}]");
                        }
                        // new license to save
                        var licensetext = newlicense.ResealModule(module);
                        File.WriteAllText(file.FullName, licensetext);
                        LicenseFileService.StoreLicensePath(file.FullName);
                        // Re-reading through the service gives the shared code below the stored
                        // license, and ProductCode takes the re-issued key so that the module
                        // write stores it.
                        license = LicenseFileService.GetLicenseForModuleId(this.ModuleID,null);
                        this.ProductCode = module.Value;
                    }                                       
                }else
                // license file exists....
                if (!code.Verify($"{this.ModuleID}-{license.Client?.CustomerNumber}"))
                {
                    if(!code.Verify($"{this.ModuleID}-", Environment.MachineName.ToUpperInvariant()))
                    {
                        throw new Exception("Invalid Product key provided");
                    }
                    var expirationdate = code.GetExpirationDate($"{this.ModuleID}-", Environment.MachineName.ToUpperInvariant());
                    var bytes = code.GetOptions($"{this.ModuleID}-", Environment.MachineName.ToUpperInvariant());
                    if (bytes != null)
                    {
                        if(license.Client == null)
                        {
                            license.Client = new LicenseClient();
                        }
                        license.Client.CustomerNumber = System.Text.Encoding.Default.GetString(bytes);
                        // ProductCode is replaced only when the key carries option bytes;
                        // otherwise the original machine-bound key is what the module stores
                        // below.
                        this.ProductCode = new ActivationKey(expirationdate, $"{this.ModuleID}-{license.Client.CustomerNumber}").ToString();
                    }                       
                }

                // This lookup ignores case; the matched module becomes a UserAddon holding
                // ProductCode, so the next load re-verifies it in the UserAddon branch.
                var mod = license.Modules?.FirstOrDefault(m => m.ModuleID.Equals(this.ModuleID, StringComparison.OrdinalIgnoreCase));
                mod.ModuleType = ELicModuleType.UserAddon;
                mod.Value = this.ProductCode;

                // The resealed license text overwrites the file at the current license resource
                // path.
                File.WriteAllText(LicenseFileService.GetCurrentLicenseResourcePath(), license.ResealModule(mod));

                // Returning to Loading and busy before the pause lets the view show progress while
                // the reload runs.
                this.ViewState = LicenseViewState.Loading;
                this.IsBusy = true;
                await this.WaitFor(2);

                this.ExecuteOnLoad(null);
            }            
            catch(Exception)
            {
                MessageBox.Show("You have provided an invalid product code or license file does not exist");
             
            }
        }

        /// <summary>
        /// Lets the user pick a license file, records its path with the service, reads the model
        /// for ModuleID, and reruns the load checks after a two-second pause. A cancelled dialog or
        /// a missing file changes nothing, and any exception is swallowed without a message.
        /// </summary>
        private async void GetLicenseFile(object parameter)
        {
            try
            {
                var dialog = new OpenFileDialog();                       
                dialog.ShowHelp = true;
                dialog.Title = "Select license file";
                // Two filter entries: .lic files first, which the dialog selects by default, then
                // all files.
                dialog.Filter = "(License File)*.lic|*.lic|(All Files)*.*|*.*";

                if (dialog.ShowDialog() == DialogResult.OK && File.Exists(dialog.FileName))
                {
                    this.LicenseFile = dialog.FileName;
                    LicenseFileService.StoreLicensePath(this.LicenseFile);
                    this.Model = LicenseFileService.GetLicenseForModuleId(this.ModuleID);
                    this.ViewState = LicenseViewState.Loading;
                    this.IsBusy = true;
                    await this.WaitFor(2);
                    this.ExecuteOnLoad(null);                  
                }
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// Runs the whole check on a thread-pool task, so bound properties are set from a
        /// background thread. A non-null parameter replaces ProductCode first. Only the
        /// valid-license branch goes on to the shared tamper, expiry and version checks below; the
        /// demo, product-code and fallback branches return. Any exception ends as NeedFile and not
        /// validated, and the finally block clears IsBusy on every path.
        /// </summary>
        private async void ExecuteOnLoad(object parameter)
        {
            await Task.Run(async () =>
            {
                try
                {
                    this.IsBusy = true;
                    if (parameter != null)
                    {
                        this.ProductCode = parameter.ToString();
                    }
                    // we have a valid license resource, it is at least in the validation right place...
                    // 1) resource is licensed correctly, nothing else needed, happily exit
                    // 2) resource is demo, needs a license file, at some point
                    // 3) or the resource is not functioning, and needs to request new loader to launch...
                    if (LicenseFileService.HasValidLicenseResource(this.ModuleID))
                    {
                        // A path the user already chose is kept; otherwise the service's current
                        // resource path is used, and the FirstAccess rewrite later writes to it.
                        this.LicenseFile = String.IsNullOrWhiteSpace(this.LicenseFile) ?
                  LicenseFileService.GetCurrentLicenseResourcePath() :
                  this.LicenseFile;
                        this.ViewState = LicenseViewState.Loading;

                        // and wait for two seconds, have to work on if we are a bls or not
                        if(callbackType != ApplicationCallBackType.ClassLibrary && callbackType != ApplicationCallBackType.Service)
                        {                            
                            await this.WaitFor(2);
                        }                            
                        this.Model = LicenseFileService.GetLicenseForModuleId(this.ModuleID);

                        var mod = this.Model.Modules?.FirstOrDefault(m => m.ModuleID.Equals(this.ModuleID));

                        /// Special case, need to revalidate key based on authenticated, system info
                        if (mod.ModuleType == ELicModuleType.UserAddon)
                        {
                            // The stored key is re-verified on every load against
                            // "{ModuleID}-{CustomerNumber}"; if that fails, the view shows Expired
                            // and the method returns with ModuleIsValidated still false.
                            var key = ((ActivationKey)mod.Value);
                            var date = key.GetExpirationDate($"{mod.ModuleID}-{this.Model.Client?.CustomerNumber}");
                            if (!key.Verify($"{mod.ModuleID}-{this.Model.Client?.CustomerNumber}"))
                            {
                                this.ViewState = LicenseViewState.Expired;
                                return;
                            }                            
                            // On success this block does not return: after any shutdown wait,
                            // control goes on to the checks below, which can overwrite ViewState
                            // and ModuleIsValidated.
                            this.ModuleIsValidated = true;
                            this.IsBusy = false;
                            if (this.ModuleIsValidated && callbackType != ApplicationCallBackType.ClassLibrary && callbackType != ApplicationCallBackType.Service)
                            {
                                // Hosts other than ClassLibrary and Service get four seconds to
                                // show the result before the app exits with code 0.
                                await this.WaitFor(4);                               
                                Bootstrapped.Shutdown(0);
                            }
                        }
                    }
                    else if (LicenseFileService.HasValidDemoResource(this.ModuleID))
                    {
                        // our resource has license issues and needs to request a new deployment
                        // of the application..
                        this.ViewState = LicenseViewState.Demo;
                        // A demo resource counts as validated; interactive hosts exit after two
                        // seconds with code 0, because ModuleIsValidated was just set to true.
                        var license = LicenseFileService.GetLicenseForModuleId(this.ModuleID);
                        this.Model = license;
                        /// We really only wanted to let them know we are in a demo and are still allowing them to use it
                        this.ModuleIsValidated = true;
                        this.IsBusy = false;
                        if (callbackType != ApplicationCallBackType.ClassLibrary && callbackType != ApplicationCallBackType.Service)
                        {                            
                            await this.WaitFor(2);                           
                            Bootstrapped.Shutdown(this.ModuleIsValidated ? 0 : -1);
                        }
                        return;                        
                    }
                    else if (!string.IsNullOrWhiteSpace(this.ProductCode))
                    {
                        // A typed code is verified against ModuleID alone, or an empty string when
                        // ModuleID is null; whether or not it verifies, the view ends in NeedFile.
                        if (((ActivationKey)this.ProductCode).Verify($"{this.ModuleID ?? ""}"))
                        {
                            this.ModuleIsValidated = true;
                            this.IsBusy = false;
                            if (this.ModuleIsValidated && callbackType != ApplicationCallBackType.ClassLibrary && callbackType != ApplicationCallBackType.Service)
                            {
                                await this.WaitFor(4);                                
                                Bootstrapped.Shutdown(0);
                            }
                        }
                        this.ViewState = LicenseViewState.NeedFile;
                        return;
                    }
                    else
                    {
                        // do nothing, just allow the window to load so we can let them know their options
                        this.ViewState = LicenseViewState.NeedFile;
                        return;
                    }

                    // Only the valid-license branch reaches this point, so a blank LicenseFile
                    // here means no path was resolved.
                    if (string.IsNullOrWhiteSpace(this.LicenseFile))
                    {
                        this.ViewState = LicenseViewState.NeedFile;
                        return;
                    }


                    if (this.Model != null)
                    {
                        // Tampering is checked before any module data is used, so it outranks the
                        // expiry and version results.
                        if (this.Model.IsLicenseTampered)
                        {
                            this.ViewState = LicenseViewState.Tampered;
                            this.ModuleIsValidated = false;
                            return;
                        }
                        // Modules that can expire become Expired or Demo by date; non-expiring
                        // ones become Validated only when both versions are present and supported;
                        // anything else is NeedFile.
                        var module = this.Model.Modules?.FirstOrDefault(m => m.ModuleID.Equals(this.ModuleID, StringComparison.OrdinalIgnoreCase));
                        if (module != null)
                        {
                            if (module.ExpireType != ELicExpireMode.NonExpiring)
                            {
                                if (module.IsModuleExpired())
                                {
                                    this.ViewState = LicenseViewState.Expired;
                                    this.ModuleIsValidated = false;
                                }
                                else
                                {
                                    this.ViewState = LicenseViewState.Demo;
                                    this.ModuleIsValidated = true;
                                }

                                this.ModuleExpireDate = module.ExpireKey;

                                // A FirstAccess module is switched to LastAccess and resealed into
                                // the license file, so later loads find it already converted.
                                if (module.ExpireType == ELicExpireMode.FirstAccess)
                                {
                                    module.ExpireType = ELicExpireMode.LastAccess;
                                    File.WriteAllText(this.LicenseFile, this.Model.ResealModule(module));
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(this.ModuleVersion) && !string.IsNullOrWhiteSpace(module.ModuleVersion))
                            {
                                // new Version throws on malformed text, and the outer catch turns
                                // that into NeedFile.
                                if (module.IsVersionSupported(new Version(this.ModuleVersion).ToMajorMinor()))
                                {
                                    this.ViewState = LicenseViewState.Validated;
                                    this.ModuleIsValidated = true;
                                }
                                else
                                {
                                    // license version information differs from this
                                    this.ViewState = LicenseViewState.NeedFile;
                                    this.ModuleIsValidated = false;
                                }
                            }
                            else
                            {
                                this.ViewState = LicenseViewState.NeedFile;
                                this.ModuleIsValidated = false;
                            }
                            this.IsBusy = false;
                            // Only a validated result closes an interactive host, with exit code 0
                            // after two seconds; any other result leaves the window open with
                            // IsBusy cleared.
                            if (this.ModuleIsValidated && callbackType != ApplicationCallBackType.ClassLibrary && callbackType != ApplicationCallBackType.Service)
                            {
                                await this.WaitFor(2);                            
                                Bootstrapped.Shutdown(0);
                                return;
                            }
                        }
                        else
                        {
                            this.ModuleIsValidated = false;
                            this.ViewState = LicenseViewState.NeedFile;
                        }
                    }
                }
                catch
                {
                    // Every exception from the checks above, including malformed version text,
                    // ends as NeedFile and not validated.
                    this.ViewState = LicenseViewState.NeedFile;
                    this.ModuleIsValidated = false;
                    return;
                }
                finally
                {
                    this.IsBusy = false;
                }
            });

        }



        /// <summary>
        /// Synchronous counterpart of ExecuteOnLoad that reads license data from the given
        /// directory and passes null through to the service. It never waits and never calls
        /// Shutdown, and it has no product-code branch and no UserAddon key check. Because it
        /// returns nothing, its outcome is left only in ViewState, ModuleIsValidated and Model.
        /// </summary>
        public void CheckLicenseForBLS(string directory = null)
        {
            try
            {
                this.IsBusy = true;
                // Only the valid-license branch continues to the shared checks below; the demo and
                // no-resource cases return at once.
                if (LicenseFileService.HasValidLicenseResource(this.ModuleID,null,directory))
                {
                    this.LicenseFile = String.IsNullOrWhiteSpace(this.LicenseFile) ?
              LicenseFileService.GetCurrentLicenseResourcePath(directory) :
              this.LicenseFile;
                    this.ViewState = LicenseViewState.Loading;
                    this.Model = LicenseFileService.GetLicenseForModuleId(this.ModuleID, directory);
                }
                else if (LicenseFileService.HasValidDemoResource(this.ModuleID, directory))
                {
                    // our resource has license issues and needs to request a new deployment
                    // of the application..
                    this.ViewState = LicenseViewState.Demo;
                    var license = LicenseFileService.GetLicenseForModuleId(this.ModuleID, directory);
                    this.Model = license;
                    /// We really only wanted to let them know we are in a demo and are still allowing them to use it
                    this.ModuleIsValidated = true;
                    return;
                }
                else
                {
                    // do nothing, just allow the window to load so we can let them know their options
                    this.ViewState = LicenseViewState.NeedFile;
                    return;
                }

                if (string.IsNullOrWhiteSpace(this.LicenseFile))
                {
                    this.ViewState = LicenseViewState.NeedFile;
                    return;
                }


                if (this.Model != null)
                {
                    if (this.Model.IsLicenseTampered)
                    {
                        this.ViewState = LicenseViewState.Tampered;
                        this.ModuleIsValidated = false;
                        return;
                    }
                    var module = this.Model.Modules?.FirstOrDefault(m => m.ModuleID.Equals(this.ModuleID, StringComparison.OrdinalIgnoreCase));
                    if (module != null)
                    {
                        if (module.ExpireType != ELicExpireMode.NonExpiring)
                        {
                            if (module.IsModuleExpired())
                            {
                                this.ViewState = LicenseViewState.Expired;

                                this.ModuleIsValidated = false;
                            }
                            else
                            {
                                this.ViewState = LicenseViewState.Demo;
                                this.ModuleIsValidated = true;
                            }

                            this.ModuleExpireDate = module.ExpireKey;

                            if (module.ExpireType == ELicExpireMode.FirstAccess)
                            {
                                module.ExpireType = ELicExpireMode.LastAccess;
                                // The same one-time FirstAccess to LastAccess rewrite as in
                                // ExecuteOnLoad, written to the resolved LicenseFile path.
                                File.WriteAllText(this.LicenseFile, this.Model.ResealModule(module));
                            }
                        }
                        else if (!string.IsNullOrWhiteSpace(this.ModuleVersion) && !string.IsNullOrWhiteSpace(module.ModuleVersion))
                        {
                            if (module.IsVersionSupported(new Version(this.ModuleVersion).ToMajorMinor()))
                            {
                                this.ViewState = LicenseViewState.Validated;
                                this.ModuleIsValidated = true;
                            }
                            else
                            {
                                // license version information differs from this
                                this.ViewState = LicenseViewState.NeedFile;
                                this.ModuleIsValidated = false;
                            }
                        }
                        else
                        {
                            this.ViewState = LicenseViewState.NeedFile;
                            this.ModuleIsValidated = false;
                        }
                        this.IsBusy = false;
                    }
                    else
                    {
                        this.ModuleIsValidated = false;
                        this.ViewState = LicenseViewState.NeedFile;
                    }
                }
            }
            catch
            {
                this.ViewState = LicenseViewState.NeedFile;
                this.ModuleIsValidated = false;
                return;
            }
            finally
            {
                this.IsBusy = false;
            }
        }


        public LicenseViewState ViewState
        {
            get { return this.GetValue<LicenseViewState>(nameof(this.ViewState)); }
            internal set { this.SetValue(value, nameof(this.ViewState)); }
        }

        public string CopyRight
        {
            get
            {
                return " Copyright © 2025";
            }
        }
        /// <summary>
        /// Reads the product name from the entry assembly's file version resource; it is empty when
        /// there is no entry assembly or when reading fails, and ApplyProductCode builds the
        /// license folder path from it.
        /// </summary>
        public string ProductName
        {
            get
            {
                string productName = string.Empty;
                try
                {
                    if (string.IsNullOrWhiteSpace(productName))
                    {
                        var info = Assembly.GetEntryAssembly();
                        if (info != null)
                        {
                            var versionInfo = FileVersionInfo.GetVersionInfo(info.Location);
                            return string.Format("{0}", versionInfo.ProductName);
                        }
                    }
                }
                catch { }
                return productName;
            }
        }
        public string ProductVersions
        {
            get
            {
                string version = "";
                try
                {
                    var info = Assembly.GetEntryAssembly();
                    if (info != null)
                    {
                        var versionInfo = FileVersionInfo.GetVersionInfo(info.Location);

                        return $"[ver. {versionInfo.FileVersion} - rtm. {info.GetName().Version.ToString()}]";
                    }
                }
                catch { }
                return version;
            }
        }

        /// <summary>
        /// Host kind: ClassLibrary and Service skip the pauses and the Shutdown calls in
        /// ExecuteOnLoad, and every other value gets them.
        /// </summary>
        public ApplicationCallBackType callbackType { get; set; }

        /// <summary>
        /// The license the view shows; each load path replaces it, and the check paths inspect it
        /// for tampering, modules and expiry.
        /// </summary>
        public License Model
        {
            get { return this.GetValue<License>(nameof(this.Model)); }
            set { this.SetValue(value, nameof(this.Model)); }
        }

        public System.Windows.Input.ICommand OnLoad
        {
            get { return this.GetValue<System.Windows.Input.ICommand>(nameof(this.OnLoad)); }
            private set { this.SetValue(value, nameof(this.OnLoad)); }
        }

        public System.Windows.Input.ICommand RequestLicenseFile
        {
            get { return this.GetValue<System.Windows.Input.ICommand>(nameof(this.RequestLicenseFile)); }
            private set { this.SetValue(value, nameof(this.RequestLicenseFile)); }
        }

        public System.Windows.Input.ICommand SetProductCode
        {
            get { return this.GetValue<System.Windows.Input.ICommand>(nameof(this.SetProductCode)); }
            private set { this.SetValue(value, nameof(this.SetProductCode)); }
        }

        /// <summary>
        /// helper function to allow call to Task.Run to simulate
        /// async 'wait' in desktop application..  : )
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        private async Task WaitFor(int seconds = 5)
        {
            // Waits below one second return at once, and longer waits are capped at 60 seconds.
            if (seconds < 1) { return; }
            if (seconds > 60) { seconds = 60; }
            await Task.Run(() =>
            {
                // Sleeps on a pool thread in 100 ms steps, seconds times ten of them; for example,
                // WaitFor(2) runs 20 sleeps, about two seconds, without blocking the caller's
                // thread.
                for (var a = 0; a < seconds * 10; a++)
                {
                    System.Threading.Thread.Sleep(100);
                }
            });
        }
    }
}
