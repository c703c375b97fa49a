using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Ftp;
using Xunit;

namespace Tests.Tasks
{
    public class FtpClientTests
    {
        [Theory]
        [InlineData(FileTransferMode.FTP)]
        [InlineData(FileTransferMode.SFTP)]
        public void UniqueNamesUploadAndCleanup(FileTransferMode mode)
        {
            using (var server = mode == FileTransferMode.SFTP ? TransferServer.Sftp() : TransferServer.Ftp())
            {
                // The existing report-[1].pdf forces the first unique name to -[2].
                File.WriteAllText(Path.Combine(server.Root, "out", "report-[1].pdf"), "x");
                // The SFTP server has no chroot, so it needs the absolute folder; pyftpdlib serves
                // Root as "/".
                string dir = mode == FileTransferMode.SFTP ? server.Root + "/out" : "/out";
                var connection = new Connectivity
                {
                    AuthenticationMode = "FTP",
                    FTPMode = mode,
                    Uri = (mode == FileTransferMode.SFTP ? "sftp://127.0.0.1:" : "ftp://127.0.0.1:") + server.Port,
                    DirectoryPath = dir,
                    UserName = TransferServer.User,
                    Password = TransferServer.Password
                };
                // A single token that is never cancelled.
                var tokens = new List<CancellationToken> { CancellationToken.None };

                using (IFtpClient client = FtpClientFactory.GetFtpClient(mode))
                {
                    Assert.True(client.CreateConnection(connection).Succeeded);

                    // An existing file and a name already handed out are both skipped.
                    Assert.Equal("report-[2]", client.CheckFileNameUniqueness("report", "pdf", "", "", "xml", tokens).FileName);
                    // report-[2] has not been uploaded yet, so the client itself must remember
                    // that it handed the name out.
                    Assert.Equal("report-[3]", client.CheckFileNameUniqueness("report", "pdf", "", "", "xml", tokens).FileName);

                    // The returned name has no extension, so the upload name adds ".pdf".
                    var upload = client.UploadDocument(new MemoryStream(Encoding.ASCII.GetBytes("%PDF")), "report-[2].pdf", tokens);
                    Assert.True(upload.Succeeded, upload.ex?.ToString());
                    Assert.Equal("%PDF", File.ReadAllText(Path.Combine(server.Root, "out", "report-[2].pdf")));

                    // Deletion takes the full remote name, including the extension.
                    Assert.True(client.DeleteIncompleteDocument("report-[2].pdf").Succeeded);
                    Assert.False(File.Exists(Path.Combine(server.Root, "out", "report-[2].pdf")));
                }
            }
        }
    }
}
