using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net;
using System.IO;
using System.Net.FtpClient;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LorriTo.Process.Tasks.Pdf.Ftp
{
	/// <summary>
	/// FTP mode goes through System.Net.FtpClient; any other UploadMode writes to the directory in
	/// Path. Most failures come back as an OldFtpStatus instead of being thrown.
	/// </summary>
	public class OldFtpClient : IDisposable
	{
		public delegate void ProgressEventHandler(OldFtpStatus e);
		public event ProgressEventHandler Progress;

		private System.Net.FtpClient.FtpClient _client = null;
        private SynchronizationContext syncContext;
        private OldFtpSourceItem _srcitem;
        private OldFtpConnection _connection;

		public OldFtpClient()
		{
			_client = new System.Net.FtpClient.FtpClient();
			_client.ValidateCertificate += new FtpSslValidation(_client_ValidateCertificate);

            // In a new instance _connection is always null here, so the default connection is
            // always created; the two-argument constructor then replaces it.
            if (_connection == null)
            {
                _connection = new OldFtpConnection();
            }
        }

        private void _client_ValidateCertificate(System.Net.FtpClient.FtpClient control, FtpSslValidationEventArgs e)
        {
            // The built chain is only passed along; acceptance depends on PolicyErrors and the
            // ignore flag alone.
            X509Chain chn = new X509Chain(false);
            chn.Build(new X509Certificate2(e.Certificate));
            e.Accept = OnValidateCertificate(null, e.Certificate, chn, e.PolicyErrors);
        }

        /// <summary>
        /// this() runs first, so the client and its certificate hook exist before the connection
        /// and source are stored.
        /// </summary>
        public OldFtpClient(OldFtpConnection conn,OldFtpSourceItem source):this()
        {
            _srcitem = source;
            _connection = conn;
        }


		[XmlIgnoreAttribute]
		public SynchronizationContext SynchronizingContext
		{
			get { return syncContext; }
			set { syncContext = value; }
		}

		public OldFtpSourceItem Sourcefile
		{
			get { return _srcitem; }
			set { _srcitem = value; }
		}

		public OldFtpConnection Connection
		{
			get { return _connection; }
			set { _connection = value; }
		}

		/// <summary>
		/// Exceptions from subscribers are swallowed so a failing handler cannot break the caller
		/// that posted the status.
		/// </summary>
		private void OnProgress(object state)
		{
			try
			{
				OldFtpStatus e = state as OldFtpStatus;
				if (Progress != null)
				{
					Progress(e);
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Failures inside the try become Success = false with the exception message. Outside FTP
		/// mode no connection is made: success only means Path exists as a directory, otherwise the
		/// message stays null.
		/// </summary>
		public OldFtpStatus Logon()
		{
			OldFtpStatus status = new OldFtpStatus();
			status.Success = false;
			try
			{ 
				if (_connection.Mode == UploadMode.Ftp)
				{
					// Disconnects first so the settings below take effect on a fresh connection.
					if (_client.IsConnected) _client.Disconnect();

					// Explicit maps to Explicit and None to None; any other SslMode becomes
					// Implicit.
					_client.EncryptionMode = _connection.SecurityMode == SslMode.Explicit ? FtpEncryptionMode.Explicit : (_connection.SecurityMode == SslMode.None ? FtpEncryptionMode.None : FtpEncryptionMode.Implicit);
					_client.Host = _connection.Server;
					_client.Port = _connection.Port;
					_client.DataConnectionType = _connection.Passive == true ? FtpDataConnectionType.AutoPassive : FtpDataConnectionType.AutoActive;
					// Timeouts here are fixed at 15000 ms (15 s) whatever the connection's TimeOut
					// holds.
					_client.DataConnectionConnectTimeout = 15000;
					_client.DataConnectionReadTimeout = 15000;
					_client.ReadTimeout = 15000;

					// Both branches connect and change to Path; only the explicit credentials
					// differ.
					if (_connection.UseCredentials)
					{
						_client.Credentials = new NetworkCredential(_connection.Username, _connection.Password?.GetDecryptedValue());
						_client.Connect();
                        _client.SetWorkingDirectory(_connection.Path);
                        status.StatusMessage = "Logon successful";
						status.Success = true;
					}
					else
					{
						_client.Connect();
                        _client.SetWorkingDirectory(_connection.Path);
                        status.StatusMessage = "Logon successful";
						status.Success = true;
					}
				}
				else
				{
					if (new DirectoryInfo(_connection.Path).Exists)
					{
						status.StatusMessage = "Logon successful";
						status.Success = true;
					}
				}
			}
            catch(System.Net.FtpClient.FtpException ftpex)
            {
                status.Success = false;
                status.StatusMessage = ftpex.Message;
            }
			catch (Exception ex)
			{
                status.Success = false;
				status.StatusMessage = ex.Message;
			}

			return status;
		}

        public OldFtpStatus GetDirectoryList()
        {
            return new OldFtpStatus() { Success = false };
        }

        /// <summary>
        /// Starts as a failure with "Source file not found" and is returned unchanged when
        /// FileContents is empty.
        /// </summary>
        public OldFtpStatus UploadFile()
        {
            OldFtpStatus returnStatus = new OldFtpStatus() { Success = false, StatusMessage = "Source file not found" };

            if (_srcitem.FileContents.Length > 0)
			{
				if (_connection.Mode == UploadMode.Ftp)
				{
					try
					{
						// FTP mode needs a prior successful Logon. Only AuthenticationException
						// and WebException are caught below, so this exception reaches the caller.
						if (!_client.IsConnected)
						{
							throw new Exception("Client not connected.");
						}

                        // OverWrite skips the name check. Rename searches for a free name, and any
                        // other mode fails with "File already exists" if the name is taken.
                        if (_connection.Overwrite != OverWriteMode.OverWrite)
                        {
                            if (_connection.Overwrite == OverWriteMode.Rename)
                            {
                                // Each candidate is built from SourceFile, not from the previous
                                // try: "report.pdf" becomes "report (copy 1).pdf", then "report
                                // (copy 2).pdf". The loop only ends on a free name.
                                int postfix = 1;
                                while (true)
                                {
                                    if (this.CheckUploadNameFree().Success)
                                    {
                                        break;
                                    }
                                    FileInfo fi = _srcitem.SourceFile;
                                    _srcitem.UploadName = fi.Name.Replace(fi.Extension, " (copy " + postfix.ToString() + ")" + fi.Extension);
                                    postfix++;
                                }
                            }
                            else
                            {
                                OldFtpStatus statusResult = this.CheckUploadNameFree();
                                if (!statusResult.Success)
                                    return statusResult;
                            }
                        }

						using (MemoryStream stream = new MemoryStream(_srcitem.FileContents))
						{
							try
							{
								stream.Position = 0;

								// The Binary flag picks the FTP transfer type; ASCII mode lets the
								// server change line endings.
								using (Stream os = _client.OpenWrite(_srcitem.UploadName, _connection.Binary == true ? FtpDataType.Binary : FtpDataType.ASCII))
								{
									try
									{
										stream.WriteTo(os);
										returnStatus.Success = true;
									}
									catch (Exception exx)
									{
										returnStatus.Success = false;
										returnStatus.StatusMessage = exx.Message;
									}
								}
							}
							catch (IOException exx)
							{
								returnStatus.Success = false;
								returnStatus.StatusMessage =  exx.Message;
							}
						}
					}
					catch (AuthenticationException ex)
					{
						returnStatus.Success = false;
						returnStatus.StatusMessage = ex.Message;
					}
					catch (WebException wex)
					{
						FtpWebResponse response = (FtpWebResponse)wex.Response;
						returnStatus.Success = false;
						returnStatus.StatusMessage = response.StatusDescription;
					}
				}
				else
				{
					try
					{
                        if (_connection.Overwrite != OverWriteMode.OverWrite)
                        {
                            if (_connection.Overwrite == OverWriteMode.Rename)
                            {
                                int postfix = 1;
                                while (true)
                                {
                                    if (this.CheckUploadNameFree().Success)
                                    {
                                        break;
                                    }
                                    FileInfo fi = _srcitem.SourceFile;
                                    _srcitem.UploadName = fi.Name.Replace(fi.Extension, " (copy " + postfix.ToString() + ")" + fi.Extension);
                                    postfix++;
                                }
                            }
                            else
                            {
                                OldFtpStatus statusResult = this.CheckUploadNameFree();
                                if (!statusResult.Success)
                                {
                                    // Only this branch posts a progress status, and it needs
                                    // SynchronizingContext to be set first.
                                    syncContext.Post(new SendOrPostCallback(OnProgress), statusResult);
                                    return statusResult;
                                }
                            }
                        }

						using (MemoryStream stream = new MemoryStream(_srcitem.FileContents))
						{
							try
							{
								stream.Position = 0;

								// FileMode.Create truncates an existing file, so only the checks
								// above keep an existing file intact.
								using (FileStream fs = new FileStream(_connection.Path + "\\" + _srcitem.UploadName, FileMode.Create, FileAccess.ReadWrite))
								{
									byte[] bits = stream.ToArray();
									fs.Write(bits, 0, bits.Length);
									returnStatus.Success = true;
								}
							}
							catch (IOException exx)
							{
								returnStatus.Success = false;
								returnStatus.StatusMessage = exx.Message;
							}
						}
					}
					catch (AuthenticationException ex)
					{
						returnStatus.Success = false;
						returnStatus.StatusMessage = ex.Message;
					}
					catch (WebException wex)
					{
						FtpWebResponse response = (FtpWebResponse)wex.Response;
						returnStatus.Success = false;
						returnStatus.StatusMessage = response.StatusDescription;
					}

				}

			}

			return returnStatus;
		}

		/// <summary>
		/// Success means UploadName is free, and the message is cleared then. UploadName itself is
		/// never changed here.
		/// </summary>
		internal OldFtpStatus CheckUploadNameFree()
		{
			OldFtpStatus results = new OldFtpStatus() { Success= false, StatusMessage = "File already exists" };

			if (_connection.Mode == UploadMode.Ftp)
			{
				results.Success = !_client.FileExists(_srcitem.UploadName);
				if (results.Success)
					results.StatusMessage = "";

			}
			else
			{
				results.Success = !new FileInfo(_connection.Path + "\\" + _srcitem.UploadName).Exists;
				if (results.Success)
					results.StatusMessage = "";
			}

			return results;
		}

		/// <summary>
		/// Accepts when there are no policy errors, or when the connection allows invalid
		/// certificates; sender and chain are ignored.
		/// </summary>
		private bool OnValidateCertificate(object sender,X509Certificate certificate,X509Chain chain,SslPolicyErrors sslPolicyErrors)
		{
			bool isOk = false;
			if (sslPolicyErrors != SslPolicyErrors.None)
			{
				try
				{
					if (!isOk && _connection.IgnoreInvalidCertificates)
					{
						isOk = true;
					}
				}
				catch (Exception) { isOk = false; }
			}
			else
			{
				// Good certificate.
				isOk = true;
			}
			return isOk;
		}

 
		/// <summary>
		/// Also disposes the source item, which drops its buffer, so the client cannot upload again
		/// afterwards.
		/// </summary>
		public void Dispose()
		{
			_connection = null;
			if (_srcitem != null)
				_srcitem.Dispose();
			if (_client != null)
				_client.Dispose();
		}
	}


    [Serializable]
    [DataContract]
    public class OldFtpConnection
    {
        /// <summary>
        /// These defaults are port 21, binary transfer, rename on collision, FTP mode, no TLS and a
        /// new Guid per instance. They apply only to instances created with new; deserialized data
        /// leaves missing members at type defaults, such as Port 0.
        /// </summary>
        public OldFtpConnection()
        {
            UseCredentials = false;
            Username = string.Empty;
            Password = (PrisaTor.Security.SecurityString)string.Empty;
            SecurityMode = SslMode.None;
            Server = string.Empty;
            Port = 21;
            Proxy = null;
            Binary = true;
            Guid = System.Guid.NewGuid().ToString();
            Overwrite = OverWriteMode.Rename;
            Mode = UploadMode.Ftp;
        }

        [DataMember]
        public bool IgnoreInvalidCertificates { get; set; }
        [DataMember]
        public string Guid { get; set; }
        [DataMember]
        public bool UseCredentials { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public PrisaTor.Security.SecurityString Password { get; set; }
        [DataMember]
        public SslMode SecurityMode { get; set; }
        [DataMember]
        public bool Passive { get; set; }
        [DataMember]
        public string Server { get; set; }
        [DataMember]
        public int Port { get; set; }
        [DataMember]
        public string Path { get; set; }
        [DataMember]
        public ConnectionProxy Proxy { get; set; }
        [DataMember]
        public bool Binary { get; set; }
        /// <summary>
        /// The 45000 ms default is a field initializer, so it is also skipped when the object is
        /// deserialized.
        /// </summary>
        private int _timeout = 45000;
        [DataMember]
        public int TimeOut
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }
        [DataMember]
        public OverWriteMode Overwrite { get; set; }
        [DataMember]
        public UploadMode Mode { get; set; }
    }
    public class OldFtpSourceItem : IDisposable
    {
        private FileInfo _sourcefile;
        private byte[] _buff;

        /// <summary>
        /// Reads the whole stream into memory and then disposes it, so the stream must support
        /// Length and Position. If it cannot be read, FileContents, SourceFile and UploadName all
        /// stay null.
        /// </summary>
        public OldFtpSourceItem(Stream source, string filename)
        {
            if (source.CanRead)
            {
                // Arrays are indexed by int, so longer streams are rejected.
                if (source.Length > int.MaxValue)
                    throw new Exception("File exceeds size limits");

                source.Position = 0;
                _buff = new byte[source.Length];
                source.Read(_buff, 0, _buff.Length);
                source.Dispose();
                _sourcefile = new FileInfo(filename);
                // UploadName starts as the bare file name, without its directory.
                UploadName = _sourcefile.Name;
            }
        }

        public OldFtpSourceItem(FileInfo sourcefile):this(sourcefile.OpenRead(),sourcefile.FullName)
        {
        }

        public FileInfo SourceFile
        {
            get { return _sourcefile; }
        }

        public byte[] FileContents
        {
            get { return _buff; }
        }

        public string UploadName { get; set; }

        /// <summary>
        /// Only drops the references; FileContents is null afterwards.
        /// </summary>
        public void Dispose()
        {
            _sourcefile = null;
            _buff = null;
        }

    }
    public class OldFtpStatus
    {
        public OldFtpStatus()
        {
        }

        public string StatusMessage { get; set; }
        public bool Success { get; set; }
        public List<string> lists { get; set; }
    }
}
