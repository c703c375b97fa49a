using System;
using System.Linq;
using System.Windows.Forms;
using JHInc.DevNet.Utils.UI.Listviews;
using LorriTo.Process.Server.Manager.ui;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.UI;
using PrisaTor.DocuWare.Api;
using Xunit;
using static Tests.UI.EditorHost;

namespace Tests.UI
{
    /// <summary>The editTask wizard's target page for each target kind, from step 1 to Finish.</summary>
    [Collection("DocuWare store")]
    public sealed class TargetControlTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own host.
        /// </summary>
        readonly EditorHost host = new EditorHost();
        readonly PdfTaskConfigurations configs = new PdfTaskConfigurations();

        /// <summary>
        /// Adding the connection gives step one a source that validates.
        /// </summary>
        public TargetControlTests() => configs.Connections.Add(host.Connection);

        /// <summary>The wizard for a new job: Next, the target filled in, Next, Finish.</summary>
        internal static PdfTaskConfiguration Wizard(EditorHost host, PdfTaskConfigurations configs, Action<TargetControl> fill)
        {
            // The client lets the target page load cabinets and dialogs. Step one alone works with
            // null.
            using (var form = new editTask(configs, host.Client))
            {
                form.Show();
                var menu = Get<MenuGridButtons>(form, "menuGridButtons1");
                // Next from step one uses the connection selected by default.
                menu.Select("Next");
                fill(Get<TargetControl>(form, "targetControl1"));
                menu.Select("Next");
                // The second Next reaches the scheduler, and Finish keeps its default schedule.
                menu.Select("Finish");
                // OK means every page accepted its input.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                return form.CurrentConfiguration;
            }
        }

        internal static void Kind(TargetControl target, string kind)
        {
            // Picking a kind does not switch the page; btnApply does.
            Pick(Get<ComboBox>(target, "cmbTargetTypes"), kind);
            Click(target, "btnApply");
        }

        static void Check(Control fieldList, string dbName) =>
            Get<ListView>(fieldList, "lvFields").Items.Cast<ListViewItem>().First(i => ((CabinetField)i.Tag).DbName == dbName).Checked = true;

        /// <summary>Source cabinet and search dialog, conditions DOCNO from A-1 and STATUS up to Z, sorted by STATUS, update STATUS on success.</summary>
        internal static void Source(TargetControl target, string cabinets, string apply, string search, string update)
        {
            Pick<FileCabinet>(Get<ComboBox>(target, cabinets), c => c.Id == "cab");
            // The cabinet must be applied before its search dialogs are offered.
            Click(target, apply);
            var mask = Get<Control>(target, search);
            Pick<CustomDialog>(Get<ComboBox>(mask, "cmbSearchDialogs"), d => d.Id == "search");
            Click(mask, "btnApply");
            var rows = Get<Panel>(mask, "pnlListItems").Controls;
            // DOCNO gets only a lower bound and STATUS only an upper one, giving "DOCNO:A-1:" and
            // "STATUS::Z" in AssertSource.
            Get<TextBox>(rows["ctlDOCNO"], "tbInputOne").Text = "A-1";
            Get<TextBox>(rows["ctlSTATUS"], "tbInputTwo").Text = "Z";
            // One click on the sort label gives an ascending sort on STATUS.
            Click(rows["ctlSTATUS"], "lblSortOrder");
            Click(mask, "lblCollapse");
            var fields = Get<Control>(target, update);
            Pick<CabinetField>(Get<ComboBox>(fields, "cmbUpdateFields"), f => f.DbName == "STATUS");
            // The source field is updated only on success, to "Exported".
            Get<RadioButton>(fields, "rbSuccess").Checked = true;
            Get<TextBox>(fields, "tbSuccess").Text = "Exported";
        }

        /// <summary>File name INV-{DOCNO} per page, and an index file of DOCNO of the given kind.</summary>
        internal static void Output(TargetControl target, string fileName, string outSource, string kind)
        {
            var name = Get<Control>(target, fileName);
            // AssertOutput expects the custom name enabled, with prefix "INV-" and DOCNO as its
            // only field.
            Get<CheckBox>(name, "cbEnableCustomFileName").Checked = true;
            Get<CheckBox>(name, "cbExportSinglePage").Checked = true;
            Get<TextBox>(name, "tbPrefix").Text = "INV-";
            Check(Get<Control>(name, "fileNameFieldOrderList1"), "DOCNO");
            var index = Get<Control>(target, outSource);
            Pick(Get<ComboBox>(index, "cmbOutSourceType"), kind);
            // The index file checks DOCNO in its own field list, separate from the file name's
            // list.
            Check(Get<Control>(index, "fileNameFieldOrderList1"), "DOCNO");
        }

        internal static void AssertSource(TargetBase target)
        {
            // AND is expected without being set in Source.
            Assert.Equal(("cab", "search", QueryExpressionOperation.AND), (target.Query.FileCabinet, target.Query.SearchDialog, target.Query.QueryExpression));
            // Each value list is joined with ":", so a bound left empty shows as an empty part.
            // Sorting makes the check independent of stored order.
            Assert.Equal(new[] { "DOCNO:A-1:", "STATUS::Z" }, target.Query.Conditions.Select(c => c.DbName + ":" + string.Join(":", c.Value)).OrderBy(c => c));
            var sort = Assert.Single(target.Query.Sorting);
            Assert.Equal(("STATUS", SortDirection.Ascending), (sort.FieldDbName, sort.SortDirection));
            Assert.Equal((UpdateMode.OnSuccess, "STATUS", "Exported"), (target.SourceUpdate.Mode, target.SourceUpdate.Field.DbName, target.SourceUpdate.SuccessValue));
        }

        internal static void AssertOutput(FileNameCreator name, IndexOutSource index, OutSourceType kind)
        {
            Assert.Equal((true, "INV-", "DOCNO"), (name.EnableCustomFileName, name.FileNamePreFix, Assert.Single(name.FileNameSources).DbName));
            Assert.Equal((kind, "DOCNO"), (index.Outsourcetype, Assert.Single(index.OutPutFields).DbName));
        }

        [Fact]
        public void FolderTargetHoldsSourceNameIndexUpdateAndPgp()
        {
            var job = Wizard(host, configs, target =>
            {
                Kind(target, "Folder");
                Source(target, "cmbFolderFileCabinet", "btnApplySourceCabFolder", "searchDialogFolder", "updateFieldFolder");
                Output(target, "fileNameControlFolder1", "outSourceEditorFolder", "TextFile");
                // Only the text-file index has a header option; it is read back through
                // CsvOutSource below.
                Get<CheckBox>(Get<Control>(target, "outSourceEditorFolder"), "cbIncludeHeaders").Checked = true;
                Get<TextBox>(target, "tbFolderDirectory").Text = "/srv/out";
                Get<CheckBox>(target, "cbEncryptPGPFolder").Checked = true;
                Get<TextBox>(target, "tbFolderPGPExt").Text = ".pgp";
                Get<TextBox>(target, "tbFolderPublicKey").Text = "/srv/key.asc";
            });

            var folder = Assert.IsType<FileFolderTarget>(job.Target);
            AssertSource(folder);
            AssertOutput(folder.FileName, folder.OutPutIndexFile, OutSourceType.TextFile);
            Assert.True(((CsvOutSource)folder.OutPutIndexFile).IncludeHeaderRow);
            // AppendPageNumberToFileName stays false because nothing sets it.
            Assert.Equal(("/srv/out", true, false, true, ".pgp", "/srv/key.asc"), (folder.DestinationFolder, folder.SinglePageExport, folder.AppendPageNumberToFileName, folder.EncryptWithPGP, folder.PGPExtension, folder.PublicKeyPath));
            Assert.Equal(host.Connection.ConnectionId, job.ConnectionId);
        }

        [Fact]
        public void FtpTargetHoldsServerSourceNameAndIndex()
        {
            // This FTP connection is not the host's. Adding it to the set puts it in the server
            // list.
            var ftp = new Connectivity { Name = "Drop", Uri = "sftp://127.0.0.1:2222", AuthenticationMode = "FTP", FTPMode = FileTransferMode.SFTP };
            configs.Connections.Add(ftp);
            var job = Wizard(host, configs, target =>
            {
                Kind(target, "Ftp");
                // The connection is picked by reference, so its id must come through as
                // ServerConnectionId.
                Pick<Connectivity>(Get<ComboBox>(target, "cmbFtpServerConnection"), c => c == ftp);
                Source(target, "cmbFtpFileCabinet", "btnApplySourceCabFtp", "searchDialogFtp", "updateFieldFtp");
                Output(target, "fileNameControlFtp1", "outSourceEditorFtp", "DWControl");
            });

            var target = Assert.IsType<FtpTarget>(job.Target);
            Assert.Equal(ftp.ConnectionId, target.ServerConnectionId);
            AssertSource(target);
            AssertOutput(target.FileName, target.OutPutIndexFile, OutSourceType.DWControl);
        }

        [Fact]
        public void FileCabinetTargetHoldsDestinationStoreDialogAndMappings()
        {
            var job = Wizard(host, configs, target =>
            {
                Kind(target, "FileCabinet");
                Source(target, "cmbFileCabinet", "btnApplySourceCabinet", "searchDialogMaskControl1", "updateFieldControl1");
                // Applying the destination connection as offered makes it the host's connection,
                // as checked below.
                Click(target, "btnApplyDestinationConnection");
                Pick<FileCabinet>(Get<ComboBox>(target, "cmbDestinationCabinet"), c => c.Id == "dest");
                Click(target, "btnApplyDestinationCabinet");
                var mapping = Get<Control>(target, "fieldMappingControl1");
                // The mapping panel is expanded before its store dialog is chosen.
                Click(mapping, "lblCollapse");
                Pick<CustomDialog>(Get<ComboBox>(mapping, "cmbStoreDialogs"), d => d.Id == "store");
                Click(mapping, "btnApply");
                // The store dialog gives exactly one mapping row; Single fails otherwise.
                var row = Get<Panel>(mapping, "pnlListItems").Controls.Cast<Control>().Single();
                // That row maps source DOCNO onto destination field DOCNUM.
                Pick<CabinetField>(Get<ComboBox>(row, "comboBox1"), f => f.DbName == "DOCNO");
                // cbChunk sets AlwaysChunkUpload.
                Get<CheckBox>(target, "cbChunk").Checked = true;
            });

            var cabinet = Assert.IsType<FileCabinetTarget>(job.Target);
            AssertSource(cabinet);
            Assert.Equal((host.Connection.ConnectionId, "dest", "store", true), (cabinet.DestinationConnectionId, cabinet.DestinationFileCabinet.Id, cabinet.StoreDialog.Id, cabinet.AlwaysChunkUpload));
            var map = Assert.Single(cabinet.FieldMappings);
            Assert.Equal(("DOCNO", "DOCNUM"), (map.SourceField.DbName, map.DestinationField.DbName));
        }

        public void Dispose() => host.Dispose();
    }
}
