using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using PrisaTor.Applications;
using PrisaTor.Applications.ViewModels;
using PrisaTor.Licensing;
using PrisaTor.Licensing.Models;
using PrisaTor.Licensing.Serialization.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Licence gate jobs; one class, so the tests that use the folder of the entry assembly run in turn.
    /// </summary>
    public class LicensingTests : IDisposable
    {
        /// <summary>
        /// Every licence lookup uses this id, and the messages checked in
        /// BackgroundCheckOnFreshMachineFails embed it verbatim.
        /// </summary>
        private const string ModuleId = "TEST MODULE V1.0";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lic-" + Guid.NewGuid().ToString("N"));

        // The licence code looks beside the entry assembly, or its own when there is none.
        private static readonly string EntryDir = Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? typeof(LicenseFileService).Assembly).Location);

        public LicensingTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        [Fact]
        public void FreshMachineNeedsFileAndDoesNotStart()
        {
            // Precondition: there is no pointer file beside the entry assembly. A leftover one
            // would make the check read a licence instead of asking for a file.
            Assert.False(File.Exists(Path.Combine(EntryDir, "license.licx")) || File.Exists(Path.Combine(EntryDir, "demo.licx")));
            var vm = new LicenseViewModel(null) { ModuleID = ModuleId, callbackType = ApplicationCallBackType.Service };
            vm.CheckLicenseForBLS();
            Assert.Equal(LicenseViewState.NeedFile, vm.ViewState);
            Assert.False(vm.ModuleIsValidated);

            bool ran = false;
            // The action given to Run must not execute when the module has no licence.
            BootStrapper.Run(() => ran = true, new LicensedModule { ModuleID = ModuleId, ModuleVersion = "1.0.0.0" });
            Assert.False(ran);
        }

        [Fact]
        public void UnsealedLicenseFileReadsTampered()
        {
            // A hand-written licence file has no matching checksum.
            var license = new License();
            license.Modules.Add(new LicModule { ModuleID = ModuleId });
            string file = Path.Combine(dir, "product.license");
            File.WriteAllText(file, license.Serialize());
            // The two-argument form writes the pointer into dir instead of beside the entry
            // assembly, so this test leaves that shared folder untouched.
            Assert.True(LicenseFileService.StoreLicensePath(file, dir));

            var response = new ActivationService().ValidateModule(ModuleId, dir);
            Assert.Equal(ModuleActivationState.Tampered, response.State);
            Assert.False(response.IsValidated());
        }

        [Fact]
        public void StoredPathIsWrittenBesideEntryAssemblyAndRead()
        {
            var license = new License();
            license.Modules.Add(new LicModule { ModuleID = ModuleId, ModuleVersion = "1.0" });
            string file = Path.Combine(dir, "product.license");
            File.WriteAllText(file, license.Serialize()); // no checksum: the file reads as tampered
            // This pointer is the file whose absence FreshMachineNeedsFileAndDoesNotStart asserts.
            // The finally deletes it even when an assertion fails.
            string pointer = Path.Combine(EntryDir, "license.licx");
            try
            {
                Assert.True(LicenseFileService.StoreLicensePath(file));
                Assert.True(File.Exists(pointer));
                // The path read back is exactly the full path that was stored.
                Assert.Equal(file, LicenseFileService.GetCurrentLicenseResourcePath());

                var vm = new LicenseViewModel(null) { ModuleID = ModuleId, ModuleVersion = "1.0.0.0", callbackType = ApplicationCallBackType.Service };
                vm.CheckLicenseForBLS();
                Assert.Equal(file, vm.LicenseFile);
                Assert.Equal(LicenseViewState.Tampered, vm.ViewState);
                Assert.False(vm.ModuleIsValidated);
            }
            finally { File.Delete(pointer); }
        }

        [Fact]
        public void ProductCodeIsRefused()
        {
            var vm = new LicenseViewModel(null) { ModuleID = ModuleId, callbackType = ApplicationCallBackType.Service };
            // A product code entered in place of a licence file is refused, and the state stays
            // NeedFile.
            vm.OnLoad.Execute("20271231--0F1E2D3C4B5A69788796A5B4C3D2E1F00F1E2D3C4B5A69788796A5B4C3D2E1F0");
            // OnLoad completes in the background. The test waits up to 10 s for IsBusy to clear
            // before reading the state.
            Assert.True(SpinWait.SpinUntil(() => !vm.IsBusy, 10000));
            Assert.Equal(LicenseViewState.NeedFile, vm.ViewState);
            Assert.False(vm.ModuleIsValidated);
        }

        [Fact]
        public void BackgroundCheckOnFreshMachineFails()
        {
            var messages = new List<string>();
            var errors = new List<Exception>();
            // Directory points at the empty temp folder, so no licence file can be found.
            var bls = new BackgroundLicenseService(ModuleId, "1.0.0.0") { Directory = dir };
            bls.SetAllHandlers(messages.Add, errors.Add);
            bls.RunOnce();
            Assert.False(bls.IsModuleLicenseValid);
            Assert.Equal("NeedFile", bls.LicenseState);
            // Two messages arrive in this order: first the missing file, then the state summary.
            // No exception is reported.
            Assert.Equal(new[] { $"License file for {ModuleId} was not found.", $"{ModuleId} does not have a valid license. License state: [NeedFile]" }, messages);
            Assert.Empty(errors);
        }
    }
}
