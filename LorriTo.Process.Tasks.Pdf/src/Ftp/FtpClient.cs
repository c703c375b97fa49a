using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Threading;
using System.Threading.Tasks;

namespace LorriTo.Process.Tasks.Pdf.Ftp
{
    /// <summary>
    /// Each operation runs on its own task and puts any failure into FtpResults.ex instead of
    /// throwing. Requests after CreateConnection copy its URI, credentials and options.
    /// </summary>
    internal class FtpClient : IFtpClient,IDisposable
    {
        public string DirectoryPath { get; set; }
        private FtpWebRequest ftpConnection { get; set; }
        
        public FtpResults CreateConnection(Connectivity connection)
        {
            try
            {
                // The task body catches its own exceptions, so failures arrive in the result, not
                // from Result.
                return this.CreateConnectionAsync(connection).Result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public async Task<FtpResults> CreateConnectionAsync(Connectivity connection)
        {
            // LongRunning gives the blocking FTP calls a dedicated thread instead of a pool
            // thread.
            return await Task<FtpResults>.Factory.StartNew(() =>
            {
                FtpResults results = new FtpResults();

                try
                {
                    // This replaces the process-wide validation callback, which affects every TLS
                    // request in the process. Dispose puts back the callback captured when this
                    // instance was built.
                    ChangeCertificateValidationCallback();

                    DirectoryPath = connection.DirectoryPath;
                    // Uri and DirectoryPath are joined with no separator added.
                    ftpConnection = (FtpWebRequest)
                        FtpWebRequest.Create(connection.Uri + connection.DirectoryPath);

                    ftpConnection.Credentials = new NetworkCredential(connection.UserName, connection.Password?.GetDecryptedValue());
                    ftpConnection.EnableSsl = connection.EnableSsl;
                    // Listing the directory is only a probe. The response is closed unread, and
                    // success means the login and path were accepted.
                    ftpConnection.Method = WebRequestMethods.Ftp.ListDirectory;
                    ftpConnection.UsePassive = true;
                    ftpConnection.UseBinary = true;
                    // These options are copied into every later request by CreateNewConnection.
                    ftpConnection.KeepAlive = false;

                    using (FtpWebResponse response = (FtpWebResponse)ftpConnection.GetResponse())
                    {
                        
                    }

                    //Succeeded
                    results.Succeeded = true;
                }
                catch (Exception e)
                {
                    results.ex = e;
                }

                return results;

            }, TaskCreationOptions.LongRunning);
        }

        public void ChangeCertificateValidationCallback()
        {
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(OnValidateCertificate);
            ServicePointManager.Expect100Continue = true;
        }

        private bool OnValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // A certificate is accepted only when there are no policy errors at all.
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns null until CreateConnection has stored a base request.
        /// </summary>
        private FtpWebRequest CreateNewConnection(string folderpath ,string method)
        {
            FtpWebRequest conn = null;
            try
            {
                if (ftpConnection != null)
                {
                    conn = (FtpWebRequest)
                         WebRequest.Create(string.Format("{0}/{1}", ftpConnection.RequestUri, folderpath));

                    conn.Credentials = ftpConnection.Credentials;
                    conn.EnableSsl = ftpConnection.EnableSsl;
                    conn.Method = method;
                    conn.UseBinary = ftpConnection.UseBinary;
                    conn.UsePassive = ftpConnection.UsePassive;
                    conn.KeepAlive = ftpConnection.KeepAlive;
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return conn;
        }

         
        /// <summary>
        /// Serialises name checks across concurrent calls on this instance, so two jobs never
        /// reserve the same name.
        /// </summary>
        private object lockobj { get; set; } = new object();
        /// <summary>
        /// Names reserved by this instance, kept for its lifetime. They are checked before the
        /// server so that names reserved but not yet uploaded are not handed out twice.
        /// </summary>
        public List<string> UsedNames { get; set; } = new List<string>();

        public FtpResults CheckFileNameUniqueness(string filepath,string extension,string docnum,string pagenum,string indexext,List<CancellationToken> tokens)
        {
            try
            {
                return this.CheckFileNameUniquenessAsync(filepath, extension, docnum, pagenum, indexext,tokens).Result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<FtpResults> CheckFileNameUniquenessAsync(string filepath,string extension,string docnum,string pagenum,string indexext,List<CancellationToken> tokens)
        {
            return await Task<FtpResults>.Factory.StartNew(() =>
            {

                FtpResults results = new FtpResults();

                try
                {
                    int increment = 0;
                    lock (lockobj)
                    {
                        // Loops until a free name is found. After each taken candidate the tokens
                        // are checked, and a cancellation leaves as an exception caught into
                        // results.ex.
                        while (true)
                        {
                            // With filepath "out/inv", docnum "12", pagenum "3" and extension
                            // "pdf", the first candidate file is "out/inv-[1]123.pdf". FileName
                            // holds only "out/inv-[1]".
                            results.FileName = string.Format("{0}-[{1}]", filepath, ++increment);

                            //Check for File Existance
                            bool namefree = false;
                            if (!UsedNames.Contains(results.FileName + docnum + pagenum + "." + extension))
                            {
                                // The timestamp request probes for existence. Any failure, a
                                // network error included, counts as the name being free.
                                FtpWebRequest filepathrequest = CreateNewConnection(results.FileName + docnum + pagenum + "." + extension, WebRequestMethods.Ftp.GetDateTimestamp);
                                try
                                {
                                    using (FtpWebResponse filepathresponse = (FtpWebResponse)filepathrequest.GetResponse()) { /*Do Nothing*/ }
                                }
                                catch
                                {
                                    namefree = true;
                                }
                            }
                            if (namefree)
                            {
                                // With no index extension only the document file is checked.
                                // Otherwise both files must be free under the same number.
                                if (indexext == null)
                                    break;
                                else
                                    namefree = false;

                                if (!UsedNames.Contains(results.FileName + docnum + pagenum + "." + indexext))
                                {
                                    FtpWebRequest indexpathrequest = CreateNewConnection(results.FileName + docnum + pagenum + "." + indexext, WebRequestMethods.Ftp.GetDateTimestamp);
                                    try
                                    {
                                        using (FtpWebResponse indexpathresponse = (FtpWebResponse)indexpathrequest.GetResponse()) { /*Do Nothing*/ }
                                    }
                                    catch
                                    {
                                        namefree = true;
                                    }
                                }

                                if (namefree)
                                    break;
                            }

                            //Check for cancellation Token Requests 
                            tokens.ForEach(x => x.ThrowIfCancellationRequested());

                        }
                        // Both names are reserved while the lock is still held.
                        UsedNames.Add(results.FileName + docnum + pagenum + "." + extension);
                        if (indexext != null)
                            UsedNames.Add(results.FileName + docnum + pagenum + "." + indexext);
                    }

                    results.Succeeded = true;

                }
                catch (Exception e)
                {
                    results.ex = e;
                }

                return results;

            }, TaskCreationOptions.LongRunning);
        }

        public FtpResults UploadDocument(Stream docstream,string filepath,List<CancellationToken> tokens)
        {
            try
            {
                return UploadDocumentAsync(docstream, filepath, tokens).Result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public async Task<FtpResults> UploadDocumentAsync(Stream docstream, string filepath, List<CancellationToken> tokens)
        {
            return await Task<FtpResults>.Factory.StartNew(() =>
            {
                FtpResults results = new FtpResults();

                try
                {
                    byte[] bytes = new byte[4097];
                    int bytesRead = 0;
                    // Exactly Length bytes are copied, starting from the stream's current
                    // position.
                    int length = (int)docstream.Length;

                    FtpWebRequest newconn = CreateNewConnection(filepath, WebRequestMethods.Ftp.UploadFile);


                    // The document stream is disposed here, so callers cannot use it afterwards.
                    using (docstream)
                    {
                        using (Stream strm = newconn.GetRequestStream())
                        {
                            // Cancellation is checked after each chunk. A cancelled upload leaves
                            // the bytes already written on the server.
                            while (length > 0)
                            {
                                bytesRead = docstream.Read(bytes, 0, bytes.Length);
                                strm.Write(bytes, 0, bytesRead);
                                length -= bytesRead;

                                //Check for cancellation Token Requests 
                                tokens.ForEach(x => x.ThrowIfCancellationRequested());

                            }
                            strm.Close();
                        }
                    }

                    using (FtpWebResponse response = (FtpWebResponse)newconn.GetResponse())
                    {
                        // ExitCode holds the numeric FTP status from the response.
                        results.ExitCode = (int)response.StatusCode;
                        results.Result = response.StatusDescription;
                    }

                    results.Succeeded = true;

                }
                catch (Exception e)
                {
                    results.ex = e;
                }
                    
                return results;

            }, TaskCreationOptions.LongRunning);

        }

        public FtpResults DeleteIncompleteDocument(string filepath)
        {
            try
            {
                return this.DeleteIncompleteDocumentAsync(filepath).Result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        public async Task<FtpResults> DeleteIncompleteDocumentAsync(string filepath)
        {
            return await Task<FtpResults>.Factory.StartNew(() =>
            {
                FtpResults results = new FtpResults();

                try
                {
                    // Probes first, so that a missing file counts as success with no Result or
                    // ExitCode set.
                    FtpWebRequest request = CreateNewConnection(filepath, WebRequestMethods.Ftp.GetDateTimestamp);
                    FtpWebResponse response = null;
                    try
                    {
                        response = (FtpWebResponse)request.GetResponse();
                    }
                    catch
                    {
                        response = null;
                    }

                    if (response != null)
                    {
                        request = CreateNewConnection(filepath, WebRequestMethods.Ftp.DeleteFile);
                        // A failed delete throws and ends up in results.ex.
                        response = (FtpWebResponse)request.GetResponse();
                    }

                    if (response != null)
                    {
                        results.Result = response.StatusDescription;
                        results.ExitCode = (int)response.StatusCode;
                        response?.Dispose();
                    }
                    
                    results.Succeeded = true;

                }
                catch (Exception e)
                {
                    results.ex = e;
                }

                return results;

            }, TaskCreationOptions.LongRunning);
        }

        public void Dispose()
        {
            try
            {
                // Errors while restoring or aborting are swallowed.
                ServicePointManager.ServerCertificateValidationCallback = orgCallback;

                if (ftpConnection != null)
                {
                    ftpConnection.Abort();
                    ftpConnection = null;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Initialised at construction, so it holds whatever callback was in place before this
        /// instance replaced it.
        /// </summary>
        private RemoteCertificateValidationCallback orgCallback { get; set; } = ServicePointManager.ServerCertificateValidationCallback;
    }
}
