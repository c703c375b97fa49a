using LorriTo.Process.Tasks.Pdf.Rendering.PdfEngine;
using Xunit;

namespace Tests.Tasks
{
    public class PdfImageEngineTests
    {
        [Fact]
        public void EmptyEngineCountsNoPagesAndBadPdfThrows()
        {
            using (var engine = new PdfImageEngine())
            {
                // With nothing loaded there are zero pages.
                Assert.Equal(0, engine.GetPageCount(true));
                // Three bytes are not a PDF, so loading them throws PdfEngineException.
                Assert.Throws<PdfEngineException>(() => engine.LoadPdfFromBuffer(new byte[] { 1, 2, 3 }));
                // Saving a page with no document loaded throws as well.
                Assert.Throws<PdfEngineException>(() => engine.SavePdfPageToByte(1));
            }
        }
    }
}
