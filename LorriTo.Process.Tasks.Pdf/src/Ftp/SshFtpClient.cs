using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renci.SshNet;
using System.Text.RegularExpressions;
using System.IO;
using System.Threading;

namespace LorriTo.Process.Tasks.Pdf.Ftp
{
    /// <summary>
    /// Each async method catches its own errors into FtpResults.ex. The synchronous wrappers block
    /// on .Result.
    /// </summary>
    class SshFtpClient : IFtpClient,IDisposable
    {
        public string DirectoryPath { get; set; }

        private SftpClient ftpConnection { get; set; }

        
        public FtpResults CreateConnection(Connectivity connection)
        {
            try
            {
                return this.CreateConnectionAsync(connection).Result;
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        public async Task<FtpResults> CreateConnectionAsync(Connectivity connection)
        {
            // LongRunning gives the blocking SSH calls a dedicated thread.
            return await Task<FtpResults>.Factory.StartNew(() =>
            {
                FtpResults results = new FtpResults();

                try
                {
                    DirectoryPath = connection.DirectoryPath;

                    ConnectionInfo conn_info = null;

                    Regex reg = new Regex(@"([a-zA-Z]+:\/\/)?([^:]+):?(\d*)");
                    string host = "";
                    string porttext = "";
                    int port = 0;


                    if(reg.IsMatch(connection.Uri))
                    {
                        Match m = reg.Match(connection.Uri);
                        host = m.Groups[2].Value;
                        porttext = m.Groups[3].Value;
                    }


                    if (int.TryParse(porttext,out port))
                    {
                        conn_info = new ConnectionInfo(host, port
                            , connection.UserName
                            , new PasswordAuthenticationMethod(connection.UserName, connection.Password?.GetDecryptedValue()));
                    }
                    else
                    {
                        conn_info = new ConnectionInfo(host
                            , connection.UserName
                            , new PasswordAuthenticationMethod(connection.UserName, connection.Password?.GetDecryptedValue()));
                    }





                    ftpConnection = new SftpClient(conn_info);
                    ftpConnection.Connect();
                    // Success is only reported once DirectoryPath exists on the server and is
                    // current.
                    ftpConnection.ChangeDirectory(connection.DirectoryPath);
                    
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

        /// <summary>
        /// lockobj serializes name checks within this instance. UsedNames holds reserved names that
        /// may not be uploaded yet.
        /// </summary>
        private object lockobj { get; set; } = new object();
        public List<string> UsedNames { get; set; } = new List<string>();

        public FtpResults CheckFileNameUniqueness(string filepath, string extension, string docnum, string pagenum, string indexext,List<CancellationToken> tokens)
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
        

        /// <summary>
        /// Candidates are "&lt;filepath&gt;-[n]&lt;docnum&gt;&lt;pagenum&gt;.&lt;extension&gt;"
        /// with n starting at 1. For example "scan", "01", "p2", "pdf" gives "scan-[1]01p2.pdf".
        /// FileName keeps only "scan-[1]". Needs CreateConnection first.
        /// </summary>
        public async Task<FtpResults> CheckFileNameUniquenessAsync(string filepath, string extension, string docnum, string pagenum, string indexext,List<CancellationToken> tokens)
        {
            return await Task<FtpResults>.Factory.StartNew(() =>
            {

                FtpResults results = new FtpResults();

                try
                {
                    int increment = 0;
                    DateTime start = DateTime.Now;
                    TimeSpan timeout = new TimeSpan(0, 0, 15);
                    lock (lockobj)
                    {
                        while (true)
                        {
                            results.FileName = string.Format("{0}-[{1}]", filepath, ++increment);

                            string candidatepath = DirectoryPath + "/" + results.FileName + docnum + pagenum + "." + extension;
                            
                            //Check for File Existance
                            if (!UsedNames.Contains(candidatepath) && !ftpConnection.Exists(candidatepath))
                            {
                                candidatepath = DirectoryPath + "/" + results.FileName + docnum + pagenum + "." + indexext;
                                
                                // A null indexext means no companion file has to be free; && binds
                                // tighter than ||.
                                if (indexext == null || !UsedNames.Contains(candidatepath) && !ftpConnection.Exists(candidatepath))
                                    break;
                            }
                            
                            // start is taken before the lock, so time spent waiting for it counts
                            // toward the 15 s limit. The limit is only checked after a candidate
                            // is rejected.
                            if (timeout.Ticks<(DateTime.Now-start).Ticks)
                            {
                                throw new TimeoutException(String.Format("Message from {0}.{1} : Operation exceeded timeout of {2} ms", nameof(SshFtpClient), nameof(CheckFileNameUniquenessAsync)
                                    , timeout.TotalMilliseconds));
                            }
                            

                            //Check for cancellation Token Requests
                            tokens.ForEach(x => x.ThrowIfCancellationRequested());

                        }

                        // Both names are reserved while still locked, so later calls skip them
                        // even before upload. This class never removes entries.
                        UsedNames.Add(DirectoryPath + "/" + results.FileName + docnum + pagenum + "." + extension);
                        if (indexext != null)
                            UsedNames.Add(DirectoryPath + "/" + results.FileName + docnum + pagenum + "." + indexext);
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

        public FtpResults UploadDocument(Stream docstream, string filepath, List<CancellationToken> tokens)
        {
            try
            {
                return UploadDocumentAsync(docstream, filepath,tokens).Result;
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
                    // filepath is used as given and is not joined with DirectoryPath.
                    ftpConnection.UploadFile(docstream, filepath);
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
            catch(Exception e)
            {
                throw e;
            }
        }

        public async Task<FtpResults> DeleteIncompleteDocumentAsync(string filepath)
        {
            #region Delete incomplete document

            return await Task<FtpResults>.Factory.StartNew(() =>
            {
                FtpResults results = new FtpResults();

                try
                {
                    // A missing file counts as success, so a repeated delete still succeeds.
                    if (ftpConnection.Exists(filepath))
                    {
                        ftpConnection.Delete(filepath);
                    }

                    results.Succeeded = true;

                }
                catch (Exception e)
                {
                    results.ex = e;
                }

                return results;

            }, TaskCreationOptions.LongRunning);

            #endregion
        }
        public void Dispose()
        {
            // The null checks let Dispose run before any connection is made, or run twice.
            ftpConnection?.Disconnect();
            ftpConnection?.Dispose();
            ftpConnection = null;
        }
    }
}
