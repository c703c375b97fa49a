// Stand-in for the System.Net.FtpClient library (not served by any registry): the members that
// the task library's OldFtpClient calls, handing the work on to FluentFTP.
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace System.Net.FtpClient
{
    public enum FtpEncryptionMode { None, Implicit, Explicit }

    public enum FtpDataConnectionType { AutoPassive, AutoActive }

    public enum FtpDataType { ASCII, Binary }

    public delegate void FtpSslValidation(FtpClient control, FtpSslValidationEventArgs e);

    public class FtpSslValidationEventArgs : EventArgs
    {
        public X509Certificate Certificate { get; set; }
        public SslPolicyErrors PolicyErrors { get; set; }
        public bool Accept { get; set; }
    }

    public class FtpException : Exception
    {
        public FtpException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// An FTP(S) client over FluentFTP's FtpClient; FluentFTP's FTP errors come out as FtpException.
    /// </summary>
    public class FtpClient : IDisposable
    {
        private readonly FluentFTP.FtpClient _client = new FluentFTP.FtpClient();

        public event FtpSslValidation ValidateCertificate;

        public FtpClient()
        {
            _client.ValidateCertificate += (c, e) =>
            {
                var args = new FtpSslValidationEventArgs { Certificate = e.Certificate, PolicyErrors = e.PolicyErrors };
                ValidateCertificate?.Invoke(this, args);
                e.Accept = args.Accept;
            };
        }

        public string Host { get => _client.Host; set => _client.Host = value; }
        public int Port { get => _client.Port; set => _client.Port = value; }
        public NetworkCredential Credentials { get => _client.Credentials; set => _client.Credentials = value; }
        public bool IsConnected => _client.IsConnected;
        public int DataConnectionConnectTimeout { get => _client.Config.DataConnectionConnectTimeout; set => _client.Config.DataConnectionConnectTimeout = value; }
        public int DataConnectionReadTimeout { get => _client.Config.DataConnectionReadTimeout; set => _client.Config.DataConnectionReadTimeout = value; }
        public int ReadTimeout { get => _client.Config.ReadTimeout; set => _client.Config.ReadTimeout = value; }

        public FtpEncryptionMode EncryptionMode
        {
            get => (FtpEncryptionMode)Enum.Parse(typeof(FtpEncryptionMode), _client.Config.EncryptionMode.ToString());
            set => _client.Config.EncryptionMode = (FluentFTP.FtpEncryptionMode)Enum.Parse(typeof(FluentFTP.FtpEncryptionMode), value.ToString());
        }

        public FtpDataConnectionType DataConnectionType
        {
            // This stub knows only two data connection types, where System.Net.FtpClient also
            // offers explicit ones such as PASV and EPSV; any FluentFTP type other than AutoActive
            // reads back as AutoPassive.
            get => _client.Config.DataConnectionType == FluentFTP.FtpDataConnectionType.AutoActive ? FtpDataConnectionType.AutoActive : FtpDataConnectionType.AutoPassive;
            set => _client.Config.DataConnectionType = value == FtpDataConnectionType.AutoActive ? FluentFTP.FtpDataConnectionType.AutoActive : FluentFTP.FtpDataConnectionType.AutoPassive;
        }

        public void Connect() => Run(() => _client.Connect());

        public void Disconnect() => Run(() => _client.Disconnect());

        public void SetWorkingDirectory(string path) => Run(() => _client.SetWorkingDirectory(path));

        public bool FileExists(string path) => Run(() => _client.FileExists(path));

        /// <summary>
        /// Opens a stream that stores the written bytes as the file path; closing it ends the transfer.
        /// </summary>
        public Stream OpenWrite(string path, FtpDataType type) =>
            Run(() => _client.OpenWrite(path, type == FtpDataType.Binary ? FluentFTP.FtpDataType.Binary : FluentFTP.FtpDataType.ASCII, false));

        public void Dispose() => _client.Dispose();

        private static void Run(Action action) => Run(() => { action(); return 0; });

        private static T Run<T>(Func<T> call)
        {
            try { return call(); }
            catch (FluentFTP.Exceptions.FtpException e) { throw new FtpException(e.Message, e); }
        }
    }
}
