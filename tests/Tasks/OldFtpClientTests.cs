using System.IO;
using System.Text;
using LorriTo.Process.Tasks.Pdf.Ftp;
using Xunit;

namespace Tests.Tasks
{
    public class OldFtpClientTests
    {
        [Fact]
        public void UploadsUnderACopyNameWhenTheFileExists()
        {
            using (var server = TransferServer.Ftp())
            {
                // The existing doc.txt makes the upload take a copy name.
                File.WriteAllText(Path.Combine(server.Root, "out", "doc.txt"), "old");
                var connection = new OldFtpConnection
                {
                    Server = "127.0.0.1",
                    Port = server.Port,
                    Path = "/out",
                    Passive = true,
                    UseCredentials = true,
                    Username = TransferServer.User,
                    Password = (PrisaTor.Security.SecurityString)TransferServer.Password
                };
                var source = new OldFtpSourceItem(new MemoryStream(Encoding.ASCII.GetBytes("new")), "doc.txt");

                using (var client = new OldFtpClient(connection, source))
                {
                    Assert.True(client.Logon().Success);
                    var status = client.UploadFile();
                    Assert.True(status.Success, status.StatusMessage);
                }
                // The existing file keeps its content, and the new content goes to "doc (copy
                // 1).txt".
                Assert.Equal("old", File.ReadAllText(Path.Combine(server.Root, "out", "doc.txt")));
                Assert.Equal("new", File.ReadAllText(Path.Combine(server.Root, "out", "doc (copy 1).txt")));
            }
        }
    }
}
