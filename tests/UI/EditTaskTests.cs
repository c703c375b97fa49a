using System.IO;
using System.Linq;
using System.Windows.Forms;
using JHInc.DevNet.Utils.UI.Listviews;
using LorriTo.Process.Server.Manager.ui;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Scheduling;
using LorriTo.Process.Tasks.Pdf.UI;
using Xunit;
using static Tests.UI.EditorHost;
using static Tests.UI.TargetControlTests;

namespace Tests.UI
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel with each other.
    /// </summary>
    [Collection("DocuWare store")]
    public sealed class EditTaskTests : System.IDisposable
    {
        readonly EditorHost host = new EditorHost();
        readonly PdfTaskConfigurations configs = new PdfTaskConfigurations();

        /// <summary>
        /// Every test starts with the host's connection listed, so step one offers a connection
        /// that validates.
        /// </summary>
        public EditTaskTests() => configs.Connections.Add(host.Connection);

        [Fact]
        public void StepOneNamesTheJobAndPicksItsSourceConnection()
        {
            // This connection is never validated by the host, so picking it must keep the wizard
            // on step one.
            var unvalidated = new Connectivity { Name = "Unchecked", Uri = "http://127.0.0.1/x" };
            configs.Connections.Add(unvalidated);
            using (var form = new editTask(configs, null))
            {
                form.Show();
                var menu = Get<MenuGridButtons>(form, "menuGridButtons1");
                // A new job in a set with no configurations gets the default name "CONFIGURATION
                // [0]".
                Assert.Equal("CONFIGURATION [0]", Get<TextBox>(form, "tbConfigDisplayName").Text);
                Get<TextBox>(form, "tbConfigDisplayName").Text = "Invoices";
                Pick(Get<ComboBox>(form, "cmbConnections"), unvalidated);
                menu.Select("Next");
                Assert.True(Get<Label>(form, "lblInvalidConnection").Visible);
                // Previous stays disabled while the wizard is still on step one.
                Assert.False(menu.Buttons.Single(b => b.Key == "Previous").IsEnabled);

                Pick(Get<ComboBox>(form, "cmbConnections"), host.Connection);
                menu.Select("Next");
                Assert.False(Get<Label>(form, "lblInvalidConnection").Visible);
                Assert.True(menu.Buttons.Single(b => b.Key == "Previous").IsEnabled);
                Assert.Equal(("Invoices", host.Connection.ConnectionId), (form.CurrentConfiguration.Name, form.CurrentConfiguration.ConnectionId));
            }
        }

        [Fact]
        public void EditingAJobShowsItsSavedValuesAndSavesChanges()
        {
            var job = Wizard(host, configs, target =>
            {
                Kind(target, "Folder");
                Source(target, "cmbFolderFileCabinet", "btnApplySourceCabFolder", "searchDialogFolder", "updateFieldFolder");
                Output(target, "fileNameControlFolder1", "outSourceEditorFolder", "Xml");
                Get<TextBox>(target, "tbFolderDirectory").Text = "/srv/out";
                Get<CheckBox>(target, "cbEncryptPGPFolder").Checked = true;
            });
            job.Name = "Invoices";
            configs.Configurations.Add(job);
            // The job goes through a cache file and back, so the editor gets loaded objects rather
            // than the ones the wizard built. The temp file is removed right after loading.
            var file = new FileInfo(Path.GetTempFileName());
            PdfTaskConfigurations.SaveConfigurationsToCache(configs, file);
            var saved = PdfTaskConfigurations.LoadConfigurationsFromCache(file);
            file.Delete();

            // Opening by job.Id makes the editor load that saved job instead of a new one.
            using (var form = new editTask(saved, host.Client, job.Id))
            {
                form.Show();
                var menu = Get<MenuGridButtons>(form, "menuGridButtons1");
                Assert.Equal("Invoices", Get<TextBox>(form, "tbConfigDisplayName").Text);
                Assert.Equal(host.Connection.ConnectionId, Get<ComboBox>(form, "cmbConnections").SelectedValue);
                menu.Select("Next");
                var target = Get<TargetControl>(form, "targetControl1");
                Assert.Equal("/srv/out", Get<TextBox>(target, "tbFolderDirectory").Text);
                var rows = Get<Panel>(Get<Control>(target, "searchDialogFolder"), "pnlListItems").Controls;
                Assert.Equal("A-1", Get<TextBox>(rows["ctlDOCNO"], "tbInputOne").Text);
                var name = Get<Control>(target, "fileNameControlFolder1");
                Assert.Equal(("INV-", true), (Get<TextBox>(name, "tbPrefix").Text, Get<CheckBox>(name, "cbExportSinglePage").Checked));
                Assert.Equal("Xml", Get<ComboBox>(Get<Control>(target, "outSourceEditorFolder"), "cmbOutSourceType").Text);
                Assert.True(Get<CheckBox>(target, "cbEncryptPGPFolder").Checked);
                Get<TextBox>(target, "tbFolderDirectory").Text = "/srv/new";
                menu.Select("Next");
                var scheduler = Get<SchedulerControl>(form, "schedulerControl1");
                // The wizard above kept the scheduler's default, minutely recurrence.
                Assert.True(Get<RadioButton>(scheduler, "rbMinutely").Checked);
                Get<RadioButton>(scheduler, "rbDaily").Checked = true;
                menu.Select("Finish");

                // Finish updates the loaded configuration in place; it adds no second one.
                Assert.Same(saved.Configurations.Single(), form.CurrentConfiguration);
                var folder = Assert.IsType<FileFolderTarget>(form.CurrentConfiguration.Target);
                // SinglePageExport comes from the file-name control's single-page box set in
                // Output.
                Assert.Equal(("/srv/new", true, true), (folder.DestinationFolder, folder.SinglePageExport, folder.EncryptWithPGP));
                AssertSource(folder);
                AssertOutput(folder.FileName, folder.OutPutIndexFile, OutSourceType.Xml);
                Assert.Equal(Recurrent.Daily, form.CurrentConfiguration.Scheduled.SchedulesRecurrentType);
            }
        }

        public void Dispose() => host.Dispose();
    }
}
