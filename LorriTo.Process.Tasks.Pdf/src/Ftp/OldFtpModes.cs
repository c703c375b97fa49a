namespace LorriTo.Process.Tasks.Pdf.Ftp
{
    /// <summary>
    /// Where OldFtpClient puts files: on an FTP server or in a local folder (Path).
    /// </summary>
    public enum UploadMode
    {
        Ftp,
        Folder
    }

    /// <summary>
    /// FTP over TLS: none, explicit (AUTH TLS) or implicit.
    /// </summary>
    public enum SslMode
    {
        None,
        Explicit,
        Implicit
    }

    /// <summary>
    /// What an upload does when the name exists: replace it, upload under a "(copy n)" name, or fail.
    /// </summary>
    public enum OverWriteMode
    {
        OverWrite,
        Rename,
        Fail
    }
}
