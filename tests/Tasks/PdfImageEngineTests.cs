using System.IO;
using LorriTo.Process.Tasks.Pdf.Rendering.PdfEngine;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Tests.Tasks
{
    public class PdfImageEngineTests
    {
        static byte[] Pdf(int pages)
        {
            using (var doc = new PdfDocument())
            using (var ms = new MemoryStream())
            {
                for (int i = 0; i < pages; i++)
                    doc.AddPage();
                doc.Save(ms, false);
                return ms.ToArray();
            }
        }

        static int PageCount(byte[] pdf)
        {
            using (var doc = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import))
                return doc.PageCount;
        }

        [Fact]
        public void SplitsPagesAndSavesWholePdf()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                using (var engine = new PdfImageEngine())
                {
                    engine.LoadPdfFromBufferForSplitting(Pdf(3));
                    Assert.Equal(3, engine.GetPageCount(true));
                    Assert.Equal(1, PageCount(engine.SavePdfPageToByte(2)));
                    engine.SavePdfPageToFiles(3, Path.Combine(dir, "a_pg3.pdf"));
                    Assert.Equal(1, PageCount(File.ReadAllBytes(Path.Combine(dir, "a_pg3.pdf"))));

                    engine.LoadPdfFromBuffer(Pdf(2));
                    engine.SavePdfToFile(Path.Combine(dir, "a.pdf"));
                    Assert.Equal(2, PageCount(File.ReadAllBytes(Path.Combine(dir, "a.pdf"))));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void EmptyEngineCountsNoPagesAndBadPdfThrows()
        {
            using (var engine = new PdfImageEngine())
            {
                Assert.Equal(0, engine.GetPageCount(true));
                Assert.Throws<PdfEngineException>(() => engine.LoadPdfFromBuffer(new byte[] { 1, 2, 3 }));
                Assert.Throws<PdfEngineException>(() => engine.SavePdfPageToByte(1));
            }
        }
    }
}
