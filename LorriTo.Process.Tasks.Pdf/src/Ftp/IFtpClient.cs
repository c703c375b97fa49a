using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace LorriTo.Process.Tasks.Pdf.Ftp
{
    /// <summary>
    /// A file transfer session to a connection's server directory (FTP/FTPS or SFTP).
    /// </summary>
    public interface IFtpClient : IDisposable
    {
        string DirectoryPath { get; set; }

        /// <summary>
        /// Names handed out by the uniqueness check during this session.
        /// </summary>
        List<string> UsedNames { get; set; }

        FtpResults CreateConnection(Connectivity connection);
        Task<FtpResults> CreateConnectionAsync(Connectivity connection);
        FtpResults CheckFileNameUniqueness(string filepath, string extension, string docnum, string pagenum, string indexext, List<CancellationToken> tokens);
        Task<FtpResults> CheckFileNameUniquenessAsync(string filepath, string extension, string docnum, string pagenum, string indexext, List<CancellationToken> tokens);
        FtpResults UploadDocument(Stream docstream, string filepath, List<CancellationToken> tokens);
        Task<FtpResults> UploadDocumentAsync(Stream docstream, string filepath, List<CancellationToken> tokens);
        FtpResults DeleteIncompleteDocument(string filepath);
        Task<FtpResults> DeleteIncompleteDocumentAsync(string filepath);
    }
}
