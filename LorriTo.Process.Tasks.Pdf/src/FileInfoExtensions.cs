using System.IO;

namespace LorriTo.Process.Tasks.Pdf
{
    public static class FileInfoExtensions
    {
        /// <summary>
        /// Add the Page Number to the end of the Filename, before the extension
        /// </summary>
        /// <param name="fileinfo"></param>
        /// <param name="pagenum"></param>
        /// <returns></returns>
        public static FileInfo AddPageNumber(this FileInfo fileinfo, int pagenum)
        {
            // Inserts "_pg" and the number before the extension, e.g. C:\out\a.pdf with 3 becomes
            // C:\out\a_pg3.pdf.
            return new FileInfo(Path.ChangeExtension(fileinfo.FullName, null) + $"_pg{pagenum}{fileinfo.Extension}");
        }

        /// <summary>
        /// Add the Document Number to the end of the Filename, before the extension
        /// </summary>
        /// <param name="fileinfo"></param>
        /// <param name="docnum"></param>
        /// <returns></returns>
        public static FileInfo AddDocNumber(this FileInfo fileinfo, int docnum)
        {
            // Same as AddPageNumber but with "_doc", e.g. a.pdf with 2 becomes a_doc2.pdf.
            return new FileInfo(Path.ChangeExtension(fileinfo.FullName, null) + $"_doc{docnum}{fileinfo.Extension}");
        }

        public static FileInfo ChangeExtension(this FileInfo fileinfo, string extension)
        {
            // The extension is passed without its dot, e.g. "txt" turns a.pdf into a.txt.
            return new FileInfo(Path.ChangeExtension(fileinfo.FullName, extension));
        }
    }
}
