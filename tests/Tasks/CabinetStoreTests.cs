using System.Collections.Generic;
using System.IO;
using LorriTo.Process.Tasks;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Concrete;
using PrisaTor.IPC.Tasks;
using Xunit;

namespace Tests.Tasks
{
    /// <summary>
    /// It shares the collection with the other classes that set DOCUWARE_STORE, so none of them run
    /// in parallel.
    /// </summary>
    [Collection("DocuWare store")]
    public class CabinetStoreTests
    {
        /// <summary>
        /// Two cases: chunked upload together with page splitting, and plain upload with neither.
        /// </summary>
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, true)]
        public void StoresDocumentsIntoOtherCabinet(bool chunked, bool splitPages)
        {
            using (var store = new DocuWareStore())
            {
                // Document 1 holds one PDF section of two pages.
                store.Add(1, 2, ("DOCNO", "A-1"));
                var connection = store.Connection();
                // Source and destination use the same connection. Only DOCNO is mapped, to DOCNUM
                // in "dest".
                var target = new FileCabinetTarget
                {
                    SourceConnectionId = connection.ConnectionId, DestinationConnectionId = connection.ConnectionId,
                    StoreDialog = new CustomDialog { Id = "store" }, DestinationFileCabinet = new FileCabinet { Id = "dest" },
                    AlwaysChunkUpload = chunked, SplitPDFToPages = splitPages,
                    FieldMappings = { new CrossFieldMapping { SourceField = new CabinetField { DbName = "DOCNO" }, DestinationField = new CabinetField { DbName = "DOCNUM" } } }
                };
                target.Query.FileCabinet = "cab";
                target.Query.SearchDialog = "search";
                var config = new PdfTaskConfiguration { Name = "Cabinet copy", ConnectionId = connection.ConnectionId, Target = target };

                TaskCompletionEventArgs done = null;
                using (var task = new PdfTask(config))
                    task.ExecuteTask(e => done = e, new List<Connectivity> { connection });

                Assert.True(done.CompletionStatus == TaskCompletionStatus.Successful, done.Error?.ToString());
                var stored = Directory.GetDirectories(Path.Combine(store.Folder, "127.0.0.1", "dest"));
                // Split by pages: one stored document per page.
                Assert.Equal(splitPages ? 2 : 1, stored.Length);
                foreach (var d in stored)
                {
                    // Every stored document, split or not, must carry the mapped field value.
                    Assert.Equal("A-1", store.Field(int.Parse(Path.GetFileName(d)), "DOCNUM", "dest"));
                    // The pages add up to the source's two: 1 + 1 when split, or 2 in a single
                    // document.
                    using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine(d, "0_00000001.pdf"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                        Assert.Equal(splitPages ? 1 : 2, pdf.PageCount);
                }
            }
        }
    }
}
