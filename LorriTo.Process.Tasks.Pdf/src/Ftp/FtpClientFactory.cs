namespace LorriTo.Process.Tasks.Pdf.Ftp
{
    public static class FtpClientFactory
    {
        public static IFtpClient GetFtpClient(FileTransferMode mode)
        {
            IFtpClient client = null;

            // Only SFTP gets the SSH client; FTP and any other or unknown mode fall back to the
            // plain FtpClient.
            switch(mode)
            {
                case FileTransferMode.SFTP:
                    client = new SshFtpClient();
                    break;
                case FileTransferMode.FTP:
                default:
                    client = new FtpClient();
                    break;
            }

            return client;
        }
    }
}
