using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorriTo.Process.Tasks;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Concrete;
using PrisaTor.IPC.Tasks;
using Xunit;

namespace Tests.Tasks
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so the DocuWare store tests run one at
    /// a time.
    /// </summary>
    [Collection("DocuWare store")]
    public class FolderExportTests
    {
        /// <summary>
        /// Builds a folder target that queries cabinet "cab" through dialog "search" and writes an
        /// index file listing DOCNO then AMOUNT.
        /// </summary>
        static PdfTaskConfiguration Config(Connectivity connection, string output, IndexOutSource index)
        {
            var target = new FileFolderTarget { DestinationFolder = output, OutPutIndexFile = index };
            // This mutates the caller's index source, so it is always enabled; tests that want no
            // index file set OutPutIndexFile to null afterwards.
            index.Enabled = true;
            index.OutPutFields = new List<OrderedCabinetField> { new OrderedCabinetField { DbName = "DOCNO" }, new OrderedCabinetField { DbName = "AMOUNT" } };
            target.Query.FileCabinet = "cab";
            target.Query.SearchDialog = "search";
            return new PdfTaskConfiguration { Name = "Folder export", ConnectionId = connection.ConnectionId, Target = target };
        }

        /// <summary>
        /// Returns the completion args from the last callback; the task is disposed before they are
        /// read.
        /// </summary>
        static TaskCompletionEventArgs Run(PdfTaskConfiguration config, Connectivity connection)
        {
            TaskCompletionEventArgs done = null;
            using (var task = new PdfTask(config))
                task.ExecuteTask(e => done = e, new List<Connectivity> { connection });
            return done;
        }

        [Fact]
        public void ExportsQueryToFolderWithIndexFiles()
        {
            using (var store = new DocuWareStore())
            {
                // A value that ends like an extension names the folder and the file.
                store.Add(1, 3, ("DOCNO", "A-1.pdf"), ("AMOUNT", "10"));
                // Only document 1 is expected in the output and in the status update; document 2
                // stays untouched.
                store.Add(2, 0, ("DOCNO", "A-2"));
                var connection = store.Connection();
                string output = Path.Combine(store.Folder, "out");
                // The {var.DOCNO} placeholder in the destination gives each document its own
                // subfolder named after its DOCNO value.
                var config = Config(connection, output + @"\{var.DOCNO}", new CsvOutSource { FileExtension = "csv", IncludeHeaderRow = true, Delimiter = ";" });
                var target = (FileFolderTarget)config.Target;
                // OnSuccess writes DONE to STATUS only for documents that were exported.
                target.SourceUpdate = new UpdateSource { Mode = UpdateMode.OnSuccess, SuccessValue = "DONE", Field = new CabinetField { DbName = "STATUS" } };
                target.FileName.EnableCustomFileName = true;
                target.FileName.FileNamePreFix = "inv_";
                target.FileName.FileNameSources.Add(new OrderedCabinetField { DbName = "DOCNO" });

                var done = Run(config, connection);

                Assert.True(done.CompletionStatus == TaskCompletionStatus.Successful, done.Error?.ToString());
                // Strips the output path and its separator; the expected "/" separators assume a
                // forward-slash file system.
                var files = Directory.GetFiles(output, "*", SearchOption.AllDirectories).Select(f => f.Substring(output.Length + 1)).OrderBy(f => f).ToArray();
                // The name is prefix plus DOCNO plus the extension, so "A-1.pdf" becomes
                // "inv_A-1.pdf.pdf".
                Assert.Equal(new[] { "A-1.pdf/inv_A-1.pdf.csv", "A-1.pdf/inv_A-1.pdf.pdf" }, files);
                Assert.Equal("DONE", store.Field(1, "STATUS"));
                Assert.Null(store.Field(2, "STATUS"));
                string folder = Path.Combine(output, "A-1.pdf");
                // Carriage returns are removed so the check does not depend on line endings; every
                // value is quoted and joined by the ";" delimiter.
                Assert.Equal("\"DOCNO\";\"AMOUNT\"\n\"A-1.pdf\";\"10\"", File.ReadAllText(Path.Combine(folder, "inv_A-1.pdf.csv")).Replace("\r", "").Trim());

                // A second run finds the names taken; without overwrite protection a third
                // replaces the files; a fourth splits the PDF into its pages.
                Assert.Equal(TaskCompletionStatus.Successful, Run(config, connection).CompletionStatus);
                // Overwrite protection puts the first free suffix, -[1], before the extension.
                Assert.True(File.Exists(Path.Combine(folder, "inv_A-1.pdf-[1].pdf")));
                Assert.True(File.Exists(Path.Combine(folder, "inv_A-1.pdf-[1].csv")));
                // Writing "old" makes the third run's replacement visible in the content checks.
                File.WriteAllText(Path.Combine(folder, "inv_A-1.pdf.pdf"), "old");
                File.WriteAllText(Path.Combine(folder, "inv_A-1.pdf.csv"), "old");
                target.FileName.EnableOverwriteProtection = false;
                Assert.Equal(TaskCompletionStatus.Successful, Run(config, connection).CompletionStatus);
                // Four files: the two replaced originals plus the -[1] pair, and no new suffix.
                Assert.Equal(4, Directory.GetFiles(folder).Length);
                // Three pages, because document 1 was added with 3.
                Assert.Equal(3, PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine(folder, "inv_A-1.pdf.pdf"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
                Assert.Contains("\"A-1.pdf\";\"10\"", File.ReadAllText(Path.Combine(folder, "inv_A-1.pdf.csv")));
                target.FileName.EnableOverwriteProtection = true;
                target.SplitPDFToPages = true;
                // With the index disabled, the split run writes only page files.
                target.OutPutIndexFile.Enabled = false;
                Assert.Equal(TaskCompletionStatus.Successful, Run(config, connection).CompletionStatus);
                // Split pages are named with _pg1 to _pg3, one page each.
                for (int page = 1; page <= 3; page++)
                    Assert.Equal(1, PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine(folder, $"inv_A-1.pdf_pg{page}.pdf"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);

                // Encrypted output keeps only the .pgp files.
                string key = Path.Combine(store.Folder, "public.asc");
                FtpExportTests.PublicKey(key);
                // A fresh folder without the placeholder, so the listing holds only this run's
                // files.
                target.DestinationFolder = Path.Combine(store.Folder, "pgp");
                target.EncryptWithPGP = true;
                target.PublicKeyPath = key;
                Assert.Equal(TaskCompletionStatus.Successful, Run(config, connection).CompletionStatus);
                // No plain PDFs remain, and with the index still disabled there are no CSV files.
                Assert.Equal(new[] { "inv_A-1.pdf_pg1.pdf.pgp", "inv_A-1.pdf_pg2.pdf.pgp", "inv_A-1.pdf_pg3.pdf.pgp" },
                    Directory.GetFiles(target.DestinationFolder).Select(Path.GetFileName).OrderBy(f => f).ToArray());
            }
        }
    
        [Theory]
        [InlineData("xml", "datatype=\"Text\">B-7</field>")]
        [InlineData("dw", "<Field dbName=\"AMOUNT\" type=\"Numeric\" value=\"12\" />")]
        public void WritesXmlAndControlIndexFiles(string kind, string expected)
        {
            using (var store = new DocuWareStore())
            {
                store.Add(7, 1, ("DOCNO", "B-7"), ("AMOUNT", "12"));
                var connection = store.Connection();
                string output = Path.Combine(store.Folder, "out");
                // The cast gives the conditional expression a common type.
                IndexOutSource index = kind == "xml" ? new XmlOutSource() : (IndexOutSource)new DWOutSource();
                // The extension is the theory's kind, so the index file is 00000007.xml or
                // 00000007.dw.
                index.FileExtension = kind;
                var done = Run(Config(connection, output, index), connection);

                Assert.True(done.CompletionStatus == TaskCompletionStatus.Successful, done.Error?.ToString());
                // Without a custom file name, the document id is padded to eight digits: 7 becomes
                // 00000007.
                Assert.True(File.Exists(Path.Combine(output, "00000007.pdf")));
                Assert.Contains(expected, File.ReadAllText(Path.Combine(output, "00000007." + kind)));
            }
        }
    
        [Fact]
        public void MarksFailedDocumentsAndDeletesExportedOnes()
        {
            using (var store = new DocuWareStore())
            {
                store.Add(1, 1, ("DOCNO", "A-1"));
                store.Add(2, 1, ("DOCNO", "A-2"));
                var connection = store.Connection();
                string output = Path.Combine(store.Folder, "out");
                var config = Config(connection, output + @"\{var.DOCNO}", new CsvOutSource());
                var target = (FileFolderTarget)config.Target;
                // A null index source means no index file is written.
                target.OutPutIndexFile = null;
                target.DeleteAfterExport = true;
                // OnSuccessOrFailure writes OK for exported documents and FAIL for failed ones.
                target.SourceUpdate = new UpdateSource { Mode = UpdateMode.OnSuccessOrFailure, SuccessValue = "OK", FailureValue = "FAIL", Field = new CabinetField { DbName = "STATUS" } };
                target.FileName.EnableCustomFileName = true;
                target.FileName.FileNameSources.Add(new OrderedCabinetField { DbName = "DOCNO" });
                // A file where the document's folder should be fails that document.
                Directory.CreateDirectory(output);
                File.WriteAllText(Path.Combine(output, "A-2"), "old");

                // The task still ends Successful even though one document fails.
                Assert.Equal(TaskCompletionStatus.Successful, Run(config, connection).CompletionStatus);

                Assert.True(File.Exists(Path.Combine(output, "A-1", "A-1.pdf")));
                // DeleteAfterExport removes the exported document 1 from the store's cabinet
                // folder.
                Assert.False(Directory.Exists(Path.Combine(store.Cabinet, "1")));
                // The blocking file of the failed document is left as it was.
                Assert.Equal("old", File.ReadAllText(Path.Combine(output, "A-2")));
                Assert.Equal("FAIL", store.Field(2, "STATUS"));
            }
        }
    
        [Fact]
        public async System.Threading.Tasks.Task CancelStopsTheRowLoopForThisAndLaterRuns()
        {
            using (var store = new DocuWareStore())
            {
                for (int id = 1; id <= 3; id++)
                    store.Add(id, 1, ("DOCNO", "A-" + id));
                var connection = store.Connection();
                string output = Path.Combine(store.Folder, "out");
                var config = Config(connection, output, new CsvOutSource());
                ((FileFolderTarget)config.Target).OutPutIndexFile = null;

                using (var task = new PdfTask(config))
                {
                    // The folder processor leaves its row loop on cancellation and ends normally.
                    var statuses = new List<TaskCompletionStatus>();
                    // Cancels on the first "Processing next row" progress, inside the row loop.
                    task.OnProgress += e => { if (e.CurrentActionText == "Processing next row") task.Cancel(); };
                    await task.ExecuteTaskAsync(e => statuses.Add(e.CompletionStatus), new List<Connectivity> { connection });
                    // Output may not exist if cancellation came before the first write.
                    int written = Directory.Exists(output) ? Directory.GetFiles(output).Length : 0;
                    Assert.True(written < 3);

                    // The instance's token stays cancelled, so a later run exports nothing.
                    task.ExecuteTask(e => statuses.Add(e.CompletionStatus), new List<Connectivity> { connection });
                    Assert.Equal(written, Directory.Exists(output) ? Directory.GetFiles(output).Length : 0);
                    // Each run reports exactly one completion, and both are Successful despite the
                    // cancellation.
                    Assert.Equal(2, statuses.Count);
                    Assert.All(statuses, s => Assert.Equal(TaskCompletionStatus.Successful, s));
                }
            }
        }
    }
}
