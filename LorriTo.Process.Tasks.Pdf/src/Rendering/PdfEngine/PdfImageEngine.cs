using System;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace LorriTo.Process.Tasks.Pdf.Rendering.PdfEngine
{
    /// <summary>
    /// Holds one PDF loaded from memory and writes it, or single pages of it, out again.
    /// </summary>
    public class PdfImageEngine : IDisposable
    {
        private PdfDocument document;

        /// <summary>
        /// Loads a PDF to be saved whole. Throws PdfEngineException when the bytes are no readable
        /// PDF.
        /// </summary>
        public void LoadPdfFromBuffer(byte[] buffer)
        {
            Load(buffer, PdfDocumentOpenMode.Modify);
        }

        /// <summary>
        /// Loads a PDF whose pages are to be saved one by one.
        /// </summary>
        public void LoadPdfFromBufferForSplitting(byte[] buffer)
        {
            Load(buffer, PdfDocumentOpenMode.Import);
        }

        private void Load(byte[] buffer, PdfDocumentOpenMode mode)
        {
            document?.Dispose();
            document = null;
            try
            {
                document = PdfReader.Open(new MemoryStream(buffer, false), mode);
            }
            catch (Exception ex)
            {
                throw new PdfEngineException("The PDF could not be loaded: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Number of pages of the loaded PDF; 0 when none is loaded.
        /// </summary>
        public int GetPageCount(bool loaded)
        {
            return document?.PageCount ?? 0;
        }

        /// <summary>
        /// The 1-based page as a PDF of its own.
        /// </summary>
        public byte[] SavePdfPageToByte(int page)
        {
            using (PdfDocument single = ExtractPage(page))
            using (MemoryStream ms = new MemoryStream())
            {
                single.Save(ms, false);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Writes the 1-based page as a PDF of its own to filename.
        /// </summary>
        public void SavePdfPageToFiles(int page, string filename)
        {
            using (PdfDocument single = ExtractPage(page))
            {
                single.Save(filename);
            }
        }

        public void SavePdfToFile(string filename)
        {
            if (document == null)
                throw new PdfEngineException("No PDF is loaded.");
            document.Save(filename);
        }

        private PdfDocument ExtractPage(int page)
        {
            if (document == null || page < 1 || page > document.PageCount)
                throw new PdfEngineException($"Page {page} is not in the loaded PDF.");
            PdfDocument single = new PdfDocument();
            single.AddPage(document.Pages[page - 1]);
            return single;
        }

        public void Dispose()
        {
            document?.Dispose();
            document = null;
        }
    }
}
