/*
 * Exports archive documents found by a configured search to an FTP or FTPS server. It can convert
 * them to PDF, split them into sections or pages, PGP-encrypt them and write an index file beside
 * each upload. Init stores the configuration and tokens and picks both connections by id, and Run
 * must be called after it. Run connects both ends, queries the search dialog in result blocks and
 * starts one background task per document, throttled by the FTP connection's upload limit. Each
 * task locks the document, downloads it with GetFileDownloads, names it with CreateUniqueFileName,
 * sends it through UploadDocument and UploadIndexFile, then writes a success or failure value back
 * and may delete the source.
 */
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.Ftp;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Rendering;
using LorriTo.Process.Tasks.Pdf.Rendering.PdfEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using PrisaTor.DocuWare.Api;
using PrisaTor.Security.Pgp;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;

using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
namespace LorriTo.Process.Tasks.Pdf.Processors
{
	/// <summary>
	/// Processor for one run of an FTP target. Its fields are set once by Init and then only read
	/// by Run and the helper methods, including from the concurrent per-document tasks.
	/// </summary>
	internal class ProcessorForFtp : IProcessorForTarget
	{
		#region privates

		/// <summary>
		/// Set by Init to Configuration.Target cast as FtpTarget; every helper reads its export
		/// options (PDF conversion, section and page splitting, PGP, index file, naming) from here.
		/// </summary>
		private FtpTarget target = null;

		/// <summary>
		/// Archive connection whose ConnectionId equals Configuration.ConnectionId; it supplies the
		/// file cabinet, the result block size and the pause between rows.
		/// </summary>
		private Connectivity conn;

		/// <summary>
		/// FTP server connection matched by the target's ServerConnectionId; its mode selects the
		/// client type and its MaxSimultaneousUpload caps how many row tasks run at once.
		/// </summary>
		private Connectivity ftpconn;

		/// <summary>
		/// Token supplied by the caller; every cancellation check in this class tests it together
		/// with internaltoken and errortoken.
		/// </summary>
		private CancellationToken externaltoken;

		private CancellationToken internaltoken;

		/// <summary>
		/// Replaced with a new token each time Run finds results; passed with the other two tokens
		/// to every FTP client call and checked at the same places.
		/// </summary>
		private CancellationToken errortoken;

		#endregion privates

		#region events

		/// <summary>
		/// Raised while the query is prepared and once per row; the skip report for database-only
		/// records is raised from a worker task, so handlers can run on worker threads.
		/// </summary>
		public event ProgressDelegate Progress;
		/// <summary>
		/// Receives comma-separated lines of timestamp, category (ACTION, OUTPUT, ERROR) and text,
		/// from Run and from the per-row tasks alike.
		/// </summary>
		public event LogDelegate Log;

		#endregion events

		#region properties

		public PdfTaskConfiguration Configuration { get; internal set; }

		#endregion properties

		#region constructors

		/// <summary>
		/// Leaves every field unset; Init has to be called before Run.
		/// </summary>
		public ProcessorForFtp()
		{
		}

		#endregion constructors

		#region methods

		/// <summary>
		/// Both connections are found with FirstOrDefault, so an id with no match leaves the field
		/// null and Run throws its connection assignment exception later. Returns this so the call
		/// can be chained straight into Run.
		/// </summary>
		public IProcessorForTarget Init(List<Connectivity> _connections, PdfTaskConfiguration _config, CancellationToken _external, CancellationToken _internal)
		{
			Configuration = _config;
			target = Configuration.Target as FtpTarget;
			conn = _connections.FirstOrDefault(m => m.ConnectionId == Configuration.ConnectionId);
			ftpconn = _connections.FirstOrDefault(m => m.ConnectionId == ((Configuration.Target as FtpTarget).ServerConnectionId));
			externaltoken = _external;
			internaltoken = _internal;
			return this;
		}

		/// <summary>
		/// Drives the whole export. A missing connection, file cabinet or search dialog raises an
		/// exception; a query with no hits returns without uploading anything. Each result block is
		/// started and then fully awaited before the next block is fetched, so rows of different
		/// blocks never run together. The FTP client is disposed in the finally on every exit.
		/// </summary>
		public async Task Run()
		{
			// Declared outside the try so the finally can dispose whichever client was created,
			// whatever step failed.
			LorriTo.Process.Tasks.Pdf.Ftp.IFtpClient ftpClient = null;
			try
			{
                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Starting FTP process [Connecting to DocuWare] for [{Configuration.Name}]");
				if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, Starting FTP process  [Connecting to DocuWare] for [{Configuration.Name}]"); }

				// Progress counter: it starts at 2, is raised to 3 before the query and then once
				// per row. With 50 rows, progMax becomes 3 + 50 + 1 = 54 and the last row reports
				// Current 53.
				int i = 2;
				// Counts failed next-block fetches over the whole run, not per block; it is never
				// reset, and the sixth ApiException aborts the run.
				int resultblockfailures = 0;

				if (conn == null)
				{
					throw new System.Exception($"Invalid connection assignment [{Configuration.Name} - {Configuration.Id}]");
				}

				if (!conn.IsConnected)
				{
					// The archive connection is only opened when not already connected, so a
					// shared connection is reused as it is.
					conn.Connect();
				}

                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - DocuWare connected for [{Configuration.Name}] , Getting FTP Connection...");
				if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, DocuWare connected for [{Configuration.Name}] , Getting FTP Connection..."); }

				if (ftpconn == null)
				{
					throw new System.Exception($"Invalid ftp server connection assignment [{Configuration.Name} - {Configuration.Id}]");
				}

				// FTPS turns SSL on and every other mode turns it off, overwriting whatever the
				// connection held before the client is created.
				ftpconn.EnableSsl = (ftpconn.FTPMode == FileTransferMode.FTPS);
				ftpClient = FtpClientFactory.GetFtpClient(ftpconn.FTPMode);

				// Connection failures come back in the result object instead of being thrown; the
				// stored exception is rethrown here to stop the run before any query.
				FtpResults conresults = await ftpClient.CreateConnectionAsync(ftpconn);
				if (!conresults.Succeeded)
				{
					throw conresults.ex;
				}

                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP connected for [{Configuration.Name}] , Getting documents...");
				if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP connected for [{Configuration.Name}] , Getting documents..."); }

				// The query copies the target's saved operation, conditions and sorting.
				QueryExpression expression = new QueryExpression();
				expression.QueryOperation = Configuration.Target.Query.QueryExpression;
				expression.Conditions = Configuration.Target.Query.Conditions;
				expression.Sorting = Configuration.Target.Query.Sorting;
				// Count is the block size; a MaximumResultBlock below 1, such as 0, becomes 10000.
				expression.Count = conn.MaximumResultBlock < 1 ? 10000 : conn.MaximumResultBlock;


				TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Loading assigned file cabinet [{Configuration.Target.Query.FileCabinet}]");
				var cab = conn.GetFileCabinet(Configuration.Target.Query.FileCabinet);
				// A cabinet that cannot be found ends the run with an exception raised in the else
				// branch below.
				if (cab != null)
				{
					if (!cab.IsLoaded)
					{
						await cab.LoadSelfAsync();
					}

					TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Loading assigned search dialog [{Configuration.Target.Query.SearchDialog}]");
					var searchdialog = cab.GetSearchDialog(Configuration.Target.Query.SearchDialog);
					// A search dialog that cannot be found ends the run with an exception raised
					// in the else branch below.
					if (searchdialog != null)
					{
						Progress?.Invoke(new PrisaTor.IPC.Tasks.ProgressEventArgs { Current = ++i, Total = 100, CurrentActionText = "Preparing query...", JobId = Configuration.Id, Sender = Configuration, Title = "Running PDF task" });


						if (!searchdialog.IsLoaded)
						{
							await searchdialog.LoadSelfAsync();
						}

						TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Executing query against dialog [{searchdialog.DisplayName}]");
						// Returns the first result block only; later blocks come from GetNextAsync
						// at the end of each loop pass.
						var results = await searchdialog.GetQueryResultsAsync(expression);

						TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Query returned results [{results.Count.Count.ToString()} - Has more? {results.Count.HasMore.ToString()}]");
						if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Query returned results [{results.Count.Count.ToString()} - Has more? {results.Count.HasMore.ToString()}]"); }



						// With no hits the method falls through to the finally, which disposes the
						// client and logs the finish.
						if (results.Count.Count > 0)
						{
							bool hasmore = false;
							// Total for progress reports, computed once from the first block's
							// count and not raised for later blocks.
							int progMax = i + results.Count.Count + 1;
							int currentTaskCount = 0;
							// Number of rows started, summed over all blocks; compared with the
							// query count to decide whether more blocks remain.
							int processed = 0;

							List<Task> tasks = new List<Task>();
							errortoken = new CancellationTokenSource().Token;


							Progress?.Invoke(new PrisaTor.IPC.Tasks.ProgressEventArgs { Current = i, Total = progMax, CurrentActionText = "Processing results...", JobId = Configuration.Id, Sender = Configuration, Title = "Running PDF task" });

							if (results.Count.HasMore || results.Count.Count > results.Items.Count)
							{
								hasmore = true;
							}

							// One pass per result block: start a task for every item, wait for all
							// of them, then fetch the next block or stop.
							do
							{

								// A cancelled token stops the loop before a new block is started;
								// rows of earlier blocks have already been awaited.
								if (externaltoken.IsCancellationRequested || internaltoken.IsCancellationRequested || errortoken.IsCancellationRequested)
								{
									break;
								}

								foreach (IDocument document in results.Items)
								{
									Progress?.Invoke(new PrisaTor.IPC.Tasks.ProgressEventArgs { Current = ++i, Total = progMax, CurrentActionText = $"Processing next row", JobId = Configuration.Id, Sender = Configuration, Title = "Running PDF task" });

									// Breaking here still falls through to Task.WhenAll below, so
									// rows already started finish before the loop goes on.
									if (externaltoken.IsCancellationRequested || internaltoken.IsCancellationRequested || errortoken.IsCancellationRequested)
									{
										break;
									}

									// The counter is raised before waiting, so the new row counts
									// itself: with MaxSimultaneousUpload 4, the fifth row waits
									// until a continuation brings the count back to 4. The wait
									// polls every 100 ms on the calling thread, and as a do-while
									// it always sleeps at least once per row.
									Interlocked.Increment(ref currentTaskCount);
									do
									{
										Thread.Sleep(100);
									} while (currentTaskCount > ftpconn.MaxSimultaneousUpload);

									// StartNew with an async lambda yields a Task<Task>; Unwrap
									// gives a task that ends when the async body ends, not at its
									// first await. The document goes in as state so each task
									// works on its own item.
									Task task = Task.Factory.StartNew(async (state) =>
									{

										try
										{
											TraceLogger.Information($"Processing task internal for row");
											// The state is the document passed to StartNew; any
											// other state makes the task do nothing.
											if (state is PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument doc)
											{

												if (!doc.IsLoaded)
												{
													await doc.LoadSelfAsync();
												}

												// Records without files are skipped and only
												// reported through Log, trace and Progress.
												if (!doc.IsDbRecord)
												{
													if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Task processing docid [{doc.Id.ToString()}]"); }
													TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt zz")} - Processing docid [{doc.Id.ToString()}]");

													if (target != null)
													{
														#region target


														string filename = null;
														string filenameidx = null;
														// Empty when PGP is off, so the names built below
														// carry no extra extension.
														string pgpext = target.EncryptWithPGP ? target.PGPExtension : "";
														// rowFailed is set after a release and tells the
														// finally to delete the partly uploaded remote files.
														bool rowFailed = false;
														object operationexception = null;
														// Records which catch ran: 0 none, 1 out of memory,
														// 2 PDF engine error, 3 any other exception. The
														// failure write-back below runs only when it is
														// nonzero.
														int exceptiontype = 0;

														try
														{
															try
															{

																// The document is rowFailed for 20 seconds before
																// download. Every exit path below tries to release
																// the lock; a LockException is only logged, and no
																// failure value is written for it.
																doc.LockDocument(doc.Create20SecondLock());

																TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP downloading docid [{doc.Id}] for [{Configuration.Name}]");
																if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP downloading docid [{doc.Id}] for [{Configuration.Name}]"); }

																// Holds one entry per section when section splitting
																// applies, otherwise one entry for the whole
																// document; sections that failed even on retry are
																// missing.
																List<FileDownloadResult> files = await GetFileDownloads(doc);

																for (int idx = 0; idx < files.Count; idx++)
																{
																	var filedownloadinfo = files[idx];

																	TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP generating docid [{doc.Id}] file name for [{Configuration.Name}]");
																	if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP generating docid [{doc.Id}] file name for [{Configuration.Name}]"); }

																	// The extension comes from the downloaded file name,
																	// so a PDF conversion yields pdf and a native
																	// download keeps its own type.
																	var filedownloadext = filedownloadinfo.GetFileExtensionFromFileName();
																	var idxfileext = string.Empty;
																	if (target?.OutPutIndexFile?.Enabled == true)
																	{
																		idxfileext = target.OutPutIndexFile.FileExtension;
																	}

																	// idx + 1 is the 1-based section number, used for
																	// the _doc suffix when the name's uniqueness is
																	// checked.
																	string name = await CreateUniqueFileName(doc, idx + 1, filedownloadext, idxfileext, ftpClient, filedownloadinfo.ContentType);


																	// Each pass overwrites filename and filenameidx with
																	// the current download's names; for example, base
																	// 00001234 with extension pdf and PGP off gives
																	// 00001234.pdf.
																	filename = $"{name}.{filedownloadext}{pgpext}";
																	filenameidx = null;
																	if (target?.OutPutIndexFile?.Enabled == true)
																	{
																		filenameidx = $"{name}.{idxfileext}{pgpext}";
																	}

																	TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP uploading docid [{doc.Id}] - [{filename}] for [{Configuration.Name}]");
																	if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP uploading docid [{doc.Id}] - [{filename}] for [{Configuration.Name}]"); }

																	// With section splitting on a document of several
																	// sections, each upload gets a _doc suffix, e.g. the
																	// second section of base 00001234 goes up as
																	// 00001234_doc2.pdf and its index file takes the
																	// same stem.
																	if (target.SplitClippedToDocs && doc.Sections.Count > 1)
																	{
																		await UploadDocument(doc, filedownloadinfo, $"{name}_doc{(idx + 1)}", filedownloadext, $"{name}_doc{(idx + 1)}", idxfileext, ftpClient);
																	}
																	else
																	{
																		await UploadDocument(doc, filedownloadinfo, name, filedownloadext, name, idxfileext, ftpClient);
																	}




																}
																files = null;


																// The success value is written only for OnSuccess or
																// OnSuccessOrFailure and only after every download
																// uploaded, because any upload exception jumps to
																// the catches below.
																if (target.SourceUpdate != null &&
																	(target.SourceUpdate.Mode != UpdateMode.None) &&
																	target.SourceUpdate.Field != null &&
																	(target.SourceUpdate.Mode == UpdateMode.OnSuccess || target.SourceUpdate.Mode == UpdateMode.OnSuccessOrFailure))
																{
																	TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP updating docid [{doc.Id}] index data with success value [{target.SourceUpdate.SuccessValue}] for [{Configuration.Name}]");
																	if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP updating docid [{doc.Id}] index data with success value [{target.SourceUpdate.SuccessValue}] for [{Configuration.Name}]"); }

																	var field = doc.Fields.FirstOrDefault(m => m.DbName == target.SourceUpdate.Field.DbName);
																	field.Value = target.SourceUpdate.SuccessValue;
																	await doc.UpdateIndexFieldsAsync(new List<IIndexField>() { field });
																}

																// The lock is released after the success write-back
																// and before any delete; rowFailed false keeps the
																// finally from removing the uploaded files.
																doc.LockDocument(doc.CreateLockRelease());
																rowFailed = false;

																// The source document is deleted only on the success
																// path, after its files and index data were sent.
																if (target.DeleteAfterExport)
																{
																	TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP target deleting docid [{doc.Id}] for [{Configuration.Name}]");
																	if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP target deleting docid [{doc.Id}] for [{Configuration.Name}]"); }

																	await doc.DeleteSelfAsync();
																}
															}
															catch (PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.LockException lex)
															{
																// rowFailed stays false on this path, so the finally
																// removes none of the uploaded files.
																Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, {lex.Message}");
																TraceLogger.Debug(lex.Message);
															}
															catch (OperationCanceledException cex)
															{
																// The lock is released before rethrowing; a failed
																// release is ignored so the cancellation still
																// propagates.
																try
																{
																	doc.LockDocument(doc.CreateLockRelease());
																}
																catch { }

																TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP cancellation requested on document [{doc.Id}] for [{Configuration.Name}]");
																if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP cancellation requested on document [{doc.Id}]  for [{Configuration.Name}]"); }


																// The rethrow leaves before the switch, so
																// exceptiontype stays 0 and no failure value is
																// written for a cancelled row; the task body's outer
																// catch logs it.
																rowFailed = true;
																TraceLogger.Debug(cex.Message);
																throw cex;
															}
															catch (OutOfMemoryException mex)
															{
																// Exceptions are stored here and handled after the
																// try, so the lock release, cleanup flag and logging
																// follow one switch for all three kinds.
																operationexception = mex;
																exceptiontype = 1;
															}
															catch (PdfEngineException pex)
															{
																operationexception = pex;
																exceptiontype = 2;
															}
															catch (Exception ex)
															{
																operationexception = ex;
																exceptiontype = 3;

															}
															// Every failure case releases the lock with errors
															// ignored, sets rowFailed so the finally deletes the
															// remote files, and logs the exception.
															switch (exceptiontype)
															{
																case 1:
																	var oomex = (OutOfMemoryException)operationexception;
																	try
																	{
																		doc.LockDocument(doc.CreateLockRelease());
																	}
																	catch { }
																	rowFailed = true;
																	// Requests a full collection after running out of
																	// memory, so the failed row's buffers can be
																	// reclaimed before other rows continue.
																	GC.Collect();
																	TraceLogger.Error(oomex);
																	break;
																case 2:
																	var pdfex = (PdfEngineException)operationexception;
																	try
																	{
																		doc.LockDocument(doc.CreateLockRelease());
																	}
																	catch { }
																	rowFailed = true;
																	TraceLogger.Error(pdfex);
																	break;
																case 3:
																	var ex = (Exception)operationexception;
																	try
																	{
																		doc.LockDocument(doc.CreateLockRelease());
																	}
																	catch { }
																	rowFailed = true;
																	TraceLogger.Error(ex);
																	break;
																default: break;
															}
															// The failure write-back has its own try, so an
															// error while writing the value is only logged and
															// does not stop the row's cleanup.
															try
															{
																// Runs only for OnFailure or OnSuccessOrFailure and
																// only when one of the three failure cases was
																// caught.
																if ((target.SourceUpdate != null &&
																	 (target.SourceUpdate.Mode != UpdateMode.None) &&
																	 target.SourceUpdate.Field != null &&
																	 (target.SourceUpdate.Mode == UpdateMode.OnFailure ||
																	 target.SourceUpdate.Mode == UpdateMode.OnSuccessOrFailure))
																	&& exceptiontype != 0)
																{
																	TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP updating docid [{doc.Id}] index data with fail value [{target.SourceUpdate.FailureValue}] for [{Configuration.Name}]");
																	if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP updating docid [{doc.Id}] index data with fail value [{target.SourceUpdate.FailureValue}] for [{Configuration.Name}]"); }

																	var field = doc.Fields.FirstOrDefault(m => m.DbName == target.SourceUpdate.Field.DbName);
																	field.Value = target.SourceUpdate.FailureValue;
																	await doc.UpdateIndexFieldsAsync(new List<IIndexField>() { field });
																}
															}
															catch (Exception ex)
															{
																TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Exeption while updating {doc.Id}] index data with fail value [{target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}");
																if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, Exeption while updating [{doc.Id}] index data with fail value [{target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}"); }
															}
															// Drops the stored exception once it has been logged
															// and handled.
															operationexception = null;
														}
														finally
														{
															// Only the latest file names are known here. With
															// several sections or pages, files uploaded earlier
															// stay on the server. Cleanup uses the names without
															// section or page suffix.
															if (rowFailed)
															{
																//exception occured remove bad file
																if (filename != null)
																{
																	TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP trying to remove {filename} after failed docid [{doc.Id}] upload for [{Configuration.Name}]");
																	if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP trying to remove {filename} after failed docid [{doc.Id}] upload for [{Configuration.Name}]"); }

																	// Deletion reports its outcome in a result object; a
																	// failed delete is logged and the index file is
																	// still tried.
																	FtpResults deleteresults = await ftpClient.DeleteIncompleteDocumentAsync(filename);
																	if (deleteresults.Succeeded)
																	{
																		TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} - Zero byte index file...purging at: {filename}");
																		if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, Zero byte index file...purging at: {filename}"); }
																	}
																	else
																	{
																		TraceLogger.Error(deleteresults.ex);
																	}
																}
																if (filenameidx != null)
																{
																	TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP trying to remove {filenameidx} after failed docid [{doc.Id}] upload for [{Configuration.Name}]");
																	if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP trying to remove {filenameidx} after failed docid [{doc.Id}] upload for [{Configuration.Name}]"); }

																	FtpResults deleteresults = await ftpClient.DeleteIncompleteDocumentAsync(filenameidx);
																	if (deleteresults.Succeeded)
																	{
																		TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} - Zero byte index file...purging at: {filenameidx}");
																		if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, Zero byte index file...purging at: {filenameidx}"); }
																	}
																	else
																	{
																		TraceLogger.Error(deleteresults.ex);
																	}
																}
															}
														}

														#endregion target
													}
													else
													{
														// Without an FTP target nothing is downloaded or
														// locked; the row is only logged.
														TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, Target is null for docid [{doc.Id.ToString()}]");
														Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, Target is null for docid [{doc.Id.ToString()}]");
													}
												}
												else
												{
													if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, DbRecord skipping docid [{doc.Id.ToString()}]"); }
													TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - DbRecord skipping docid [{doc.Id.ToString()}]");
													Progress?.Invoke(new PrisaTor.IPC.Tasks.ProgressEventArgs { Current = i, Total = progMax, CurrentActionText = "Skipping DbRecord...", JobId = Configuration.Id, Sender = Configuration, Title = "Running PDF task" });
												}
											}
										}
										catch (Exception ex)
										{
											// Catches everything from the row, including the
											// rethrown cancellation, so a failing row normally
											// completes its task without a fault.
											Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, {ex.Message}");
											TraceLogger.Error(ex);
										}


									}, document, TaskCreationOptions.LongRunning).Unwrap();

									// The row task and its continuation are both awaited. The
									// continuation runs whatever the row's status and lowers
									// currentTaskCount, which frees a slot for the throttle above.
									tasks.Add(task);
									tasks.Add(task.ContinueWith(completed =>
									{
										Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Task completion status for current row [{document.Id.ToString()} - {completed.Status.ToString()}]");
										TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Task completion status for current row [{document.Id.ToString()} - {completed.Status.ToString()}]");
										Interlocked.Decrement(ref currentTaskCount);
									}));

									// Pauses PauseApiIterateRows × 10 ms between started rows; 50
									// gives about half a second, and 0 or less means no pause.
									for (int p = 0; p < conn.PauseApiIterateRows; p++)
									{
										Thread.Sleep(10);
									}
									processed++;
								}

								try
								{
									// Waits for every row of this block and its continuation
									// before the next block is requested.
									await Task.WhenAll(tasks.ToArray());
								}
								catch (AggregateException aggex)
								{
									Exception baseex = aggex.GetBaseException();
									if (baseex.GetType() != typeof(OperationCanceledException))
									{
										throw baseex;
									}
								}
								catch (OperationCanceledException)
								{
								}

								// Cleared so the next block awaits only its own rows.
								tasks.Clear();

								// Another block is fetched when the result says so or when fewer
								// rows were started than the query count; e.g. with Count.Count
								// 25000 and 10000 processed, 25000 > 10000 asks for more.
								if (results.HasMore || results.Count.Count > processed)
								{
									hasmore = true;

									// Retries GetNextAsync until it succeeds: an ApiException is
									// retried at once with no delay, and any other exception ends
									// the run.
									while (true)
									{
										try
										{
											//Here is the part where we dive into getting the next block
											Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Attempting to get next result block");
											TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Attempting to get next result block");
											results = await results.GetNextAsync();
											break;
										}
										catch (ApiException apiex)
										{
											Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, {apiex.Message}");
											TraceLogger.Error(apiex);
											resultblockfailures++;
											if (resultblockfailures > 5)
											{
												Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, Result block failures exceeded 5, aborting task");
												TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, Result block failures exceeded 5, aborting task");
												throw new Exception($"Result block failures exceeded 5, aborting task");
											}
										}
										catch (Exception ex)
										{
											Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, {ex.Message}");
											TraceLogger.Error(ex);
											throw ex;
										}
									}
								}
								else
								{
									// No more blocks: hasmore false ends the do-while after this
									// pass.
									Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Result object says no more items");
									TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Result object says no more items");
									hasmore = false;
								}



							} while (hasmore);

							// Returning here ends Run after the last block; the finally still
							// disposes the FTP client.
							return;//this should exit us from the loop
						}//if (results.Count.Count > 0)
					}
					else
					{
						throw new Exception("Search dialog could not be acquired");
					}

				}
				else
				{
					throw new Exception("File cabinet could not be acquired");
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
                // Runs on success, on an empty result and on every exception, so the FTP
                // connection is always released at the end of Run.
                ftpClient?.Dispose();
				TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Finished FTP process for [{Configuration.Name}]");
				Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, Finished FTP process for [{Configuration.Name}]");
			}
		}


		private async Task<List<FileDownloadResult>> GetFileDownloads(IDocument doc)
		{
			// Returns a list with one result per section when section splitting applies to a
			// document of several sections, otherwise one result for the whole document.
			// Conversion to PDF and annotations follow the target settings, and null or empty
			// content counts as a failed download.
			List<FileDownloadResult> results = new List<FileDownloadResult>();

			FileDownload request = new FileDownload
			{
				AutoPrint = false,
				DirectDownload = false,
				KeepAnnotations = target.ExportWithAnnotations,
				Layers = null,
				TargetFileType = target.ConvertToPDF ? FileDownLoadType.Pdf : FileDownLoadType.Document
			};

			// Checked before any download so a cancelled run does not fetch content.
			externaltoken.ThrowIfCancellationRequested();
			internaltoken.ThrowIfCancellationRequested();
			errortoken.ThrowIfCancellationRequested();

			if (target.SplitClippedToDocs && doc.Sections.Count > 1)
			{
				// Sections are downloaded one by one in index order, so list positions match
				// section order except where a section was dropped.
				for (int sectionidx = 0; sectionidx < doc.Sections.Count; sectionidx++)
				{
					try
					{
						//here we chunk the retrival of each section
						FileDownloadResult results1 = await doc.GetSectionDownload(request, sectionidx);
						if (results1 is null || !results1.HasContent)
						{
							throw new System.Exception("File content download failed!");
						}
						results.Add(results1);
						externaltoken.ThrowIfCancellationRequested();
						internaltoken.ThrowIfCancellationRequested();
						errortoken.ThrowIfCancellationRequested();
					}
					catch (System.Exception ex)
					{


						// The password-protected error is recognised by message text only; any
						// other error aborts the whole document through the rethrow in the else
						// branch.
						if (ex.Message.Contains("403 Forbidden (Imaging operation has failed due to password protected section") ||
							ex.Message.Contains("422 Unprocessable Entity (Imaging operation has failed due to password protected section content.)")
							|| ex.Message.Contains("Imaging operation has failed due to password protected section content"))
						{
							TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Section failed due to protected section 403 Forbidden error [{string.Format("DOCID: {0} SECTION INDEX: {1}", doc.Id, sectionidx)}]");
							TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - [{ex.Message}]");
							TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Continuing attempt for rest of document [{string.Format("DOCID: {0} SECTION INDEX: {1}", doc.Id, sectionidx)}]");

							if (Log != null)
							{
								Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Section failed due to protected section 403 Forbidden error [{string.Format("DOCID: {0} SECTION INDEX: {1}", doc.Id, sectionidx)}]");
								Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - [{ex.Message}]");
								Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Continuing attempt for rest of document [{string.Format("DOCID: {0} SECTION INDEX: {1}", doc.Id, sectionidx)}]");
							}

							try
							{
								// The request is replaced, not copied, so every later section of
								// this document is also fetched as a direct native download
								// without annotations or PDF conversion.
								request = new FileDownload
								{
									AutoPrint = false,
									DirectDownload = true,
									KeepAnnotations = false,
									Layers = null,
									TargetFileType = FileDownLoadType.Document
								};
								FileDownloadResult results1 = await doc.GetSectionDownload(request, sectionidx);
								if (results1 is null || !results1.HasContent)
								{
									throw new System.Exception("File content download failed!");
								}
								results.Add(results1);
								externaltoken.ThrowIfCancellationRequested();
								internaltoken.ThrowIfCancellationRequested();
								errortoken.ThrowIfCancellationRequested();
							}
							catch (System.Exception retryex)
							{
								// When the retry also fails, the section is logged and left out
								// and the loop goes on, so the list can be shorter than the
								// section count.
								Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Continuing attempt for rest of document [{string.Format("{0} - DOCID: {1} SECTION INDEX: {2}", retryex.Message, doc.Id, sectionidx)}]");
							}
						}
						else
						{
							throw ex;
						}
					}
				}
			}
			else
			{
				//here we pull all in one file download and save off
				try
				{
					// Whole-document mode makes a single call; any failure here aborts the row.
					FileDownloadResult results1 = await doc.GetFileDownload(request);
					if (results1 is null || !results1.HasContent)
					{
						throw new System.Exception("File content download failed!");
					}
					results.Add(results1);
					externaltoken.ThrowIfCancellationRequested();
					internaltoken.ThrowIfCancellationRequested();
					errortoken.ThrowIfCancellationRequested();
				}
				catch (System.Exception ex)
				{
					// In whole-document mode a protected section only gets more detailed logging;
					// the exception is rethrown in every case.
					if (ex.Message.Contains("403 Forbidden (Imaging operation has failed due to password protected section") ||
						ex.Message.Contains("422 Unprocessable Entity (Imaging operation has failed due to password protected section content.)") ||
						ex.Message.Contains("Imaging operation has failed due to password protected section content"))
					{
						TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Document failed due to protected section 403 Forbidden error [{string.Format("DOCID: {0} ", doc.Id)}]");
						TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - [{ex.Message}]");
						if (Log != null)
						{
							Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Document failed due to protected section 403 Forbidden error [{string.Format("DOCID: {0} ", doc.Id)}]");
							Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - [{ex.Message}]");
						}
					}
					throw ex;
				}
			}
			return results;
		}

		/// <summary>
		/// Private method to create the unique file name
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="sectionnum"></param>
		/// <param name="outputextension"></param>
		/// <param name="outputindexextension"></param>
		/// <param name="ftpClient"></param>
		/// <param name="contenttype">content type of the download; only a PDF is split into pages</param>
		private async Task<string> CreateUniqueFileName(IDocument doc, int sectionnum, string outputextension, string outputindexextension, LorriTo.Process.Tasks.Pdf.Ftp.IFtpClient ftpClient, string contenttype)
		{
			// Default base name is the document id zero-padded to 8 digits, e.g. id 1234 gives
			// 00001234; longer ids stay as they are.
			string basename = doc.Id.ToString().PadLeft(8, char.Parse("0"));
			try
			{
				// A custom name is built from the document's fields; if that throws, the error is
				// logged and the padded id is kept.
				if (target.FileName != null && target.FileName.EnableCustomFileName)
				{
					basename = target.FileName.GenerateFileName(doc.Fields, basename);
				}
			}
			catch (System.Exception ex)
			{
				TraceLogger.Error(ex);
			}

			// Without overwrite protection this base name is returned unchanged.
			FtpResults results = new FtpResults
			{
				FileName = basename
			};

			//if they have turned this feature on then we will compare the file name for uniqueness
			if (target.FileName != null && target.FileName.EnableOverwriteProtection)
			{
				TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP checking docid [{doc.Id}] filename [{basename}] uniqueness for [{Configuration.Name}]");
				if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP checking docid [{doc.Id}] filename [{basename}] uniqueness for [{Configuration.Name}]"); }


				// The check looks for the name the file will really have on the server, including
				// the PGP extension and, for a PDF split into pages, the first page suffix, because
				// pages after the first are not checked.
				string extension = outputextension + (target.EncryptWithPGP ? target.PGPExtension : "");
				// Only multi-section documents with section splitting add a section suffix, e.g.
				// sectionnum 2 gives _doc2.
				string sectionextension = (target.SplitClippedToDocs && doc.Sections.Count > 1) ? string.Format("_doc{0}", sectionnum) : "";
				// Only a PDF download with page splitting is checked under the first page's name,
				// _pg1.
				string pageextension = (target.SplitPDFToPages && contenttype.Equals("application/pdf", StringComparison.OrdinalIgnoreCase) ? "_pg1" : "");
				// Null when no index file is written, so only the document name is checked.
				string outputindex = target?.OutPutIndexFile?.Enabled == true ? outputindexextension : null;
				// The returned FileName replaces the base name; a failed check throws its stored
				// exception and fails the row.
				results = await ftpClient.CheckFileNameUniquenessAsync(basename, extension, sectionextension, pageextension, outputindex,
					new List<CancellationToken>
					{
					externaltoken,
					internaltoken,
					errortoken
					});
				//do we return
				if (!results.Succeeded)
				{
					throw results.ex;
				}
			}


			// Checked after naming so a run cancelled during the lookup stops before anything is
			// uploaded.
			externaltoken.ThrowIfCancellationRequested();
			internaltoken.ThrowIfCancellationRequested();
			errortoken.ThrowIfCancellationRequested();
            return results.FileName;
        }

        /// <summary>
        /// Private method to actually upload the document and the index data tot he server location
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="result"></param>
        /// <param name="dest"></param>
        /// <param name="ext"></param>
        /// <param name="idxdest"></param>
        /// <param name="idxext"></param>
        /// <param name="ftpClient"></param>
        private async Task UploadDocument(IDocument doc, FileDownloadResult result, string dest, string ext, string idxdest, string idxext, LorriTo.Process.Tasks.Pdf.Ftp.IFtpClient ftpClient)
		{
			// Holds the bytes of the current upload; it is reassigned on each pass and closed in
			// the finally.
			MemoryStream docms = null;
			// Default remote names are dest.ext and idxdest.idxext; page splitting replaces them
			// with _pgN names on each pass.
			string finaldest = dest + "." + ext;
			string idxfinaldest = idxdest + "." + idxext;

			try
			{
				using (PdfImageEngine engine = new PdfImageEngine())
				{
					//get our document page count and load the byte array
					if (result.ContentType.Equals("application/pdf", StringComparison.OrdinalIgnoreCase) && target.SplitPDFToPages)
					{
						engine.LoadPdfFromBufferForSplitting(result.Contents);
					}

					externaltoken.ThrowIfCancellationRequested();
					internaltoken.ThrowIfCancellationRequested();
					errortoken.ThrowIfCancellationRequested();
					int currentpage = 0;
					// One pass per page when splitting a PDF: a 3-page PDF uploads base_pg1.pdf,
					// base_pg2.pdf and base_pg3.pdf, each followed by its own index file.
					do
					{
						//now generate our memory streams for uploading purposes if needed
						currentpage++;
						byte[] outputdata = null;
						if (result.ContentType.Equals("application/pdf", StringComparison.OrdinalIgnoreCase) && target.SplitPDFToPages)
						{
							outputdata = engine.SavePdfPageToByte(currentpage);
							finaldest = string.Format("{0}_pg{1}.{2}", dest, currentpage, ext);
							idxfinaldest = string.Format("{0}_pg{1}.{2}", idxdest, currentpage, idxext);
						}
						else
						{
							outputdata = result.Contents;
						}

						// PGP goes through a temporary plain file in the local application data
						// folder; the plain file is removed right after encryption and the
						// encrypted one after it is read back into memory.
						if (target.EncryptWithPGP)
						{
							//encrypt the file to disk and then move the new file and delete the originals
							string encryptedfolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\DWAddOns\Process Server\EncryptedFiles\";
							if (!Directory.Exists(encryptedfolder))
							{
								Directory.CreateDirectory(encryptedfolder);
							}
							
							FileInfo source = new FileInfo(encryptedfolder + finaldest);
							FileInfo encrypted = new FileInfo(encryptedfolder + finaldest + target.PGPExtension);
							using (FileStream stream = source.Create())
							{
								stream.Write(outputdata, 0, outputdata.Length);
							}
							OpenPgp.EncryptFile(source.FullName, encrypted.FullName, target.PublicKeyPath, false, false);
							source.Delete();
							//now we want to open the data again in mem and copy it off to the memory stream again
							docms = new MemoryStream();
							using (FileStream stream = encrypted.OpenRead())
							{
								stream.CopyTo(docms);
							}
							docms.Position = 0;
							// The remote name becomes the encrypted file's name, finaldest plus
							// PGPExtension, which matches the name the uniqueness check looked
							// for.
							finaldest = encrypted.Name;
							encrypted.Delete();
						}
						else
						{
							docms = new MemoryStream(outputdata);
						}

						//upload the document
						var upload = await ftpClient.UploadDocumentAsync(docms, finaldest, new List<CancellationToken> { externaltoken, internaltoken, errortoken });
						if (!upload.Succeeded)
						{
							throw upload.ex;
						}
						// The index file follows each uploaded part, so every page of a split PDF
						// gets one.
						if (target?.OutPutIndexFile?.Enabled == true)
						{
							await UploadIndexFile(doc, idxfinaldest, ftpClient);
						}
					} while (target.SplitPDFToPages && currentpage < engine.GetPageCount(true));
				}
			}
			catch (Exception ex)
			{
				// Logs the last name that was tried, then rethrows so the row is marked failed.
				TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP failed uploading docid [{doc.Id}] - [{finaldest}] for [{Configuration.Name}]");
				if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP failed uploading docid [{doc.Id}] - [{finaldest}] for [{Configuration.Name}]"); }
				throw ex;
			}
			finally
			{
				try { docms?.Close(); } catch { }
			}
			// Reached only after every pass uploaded; it reports the last remote name.
			Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, Image file written for {doc.Id} at: {finaldest}");
		}


		/// <summary>
		/// Private method to upload the index dfata file tot he server location
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="indexdestination"></param>
		/// <param name="ftpClient"></param>
		private async Task UploadIndexFile(IDocument doc, string indexdestination, LorriTo.Process.Tasks.Pdf.Ftp.IFtpClient ftpClient)
		{
			// Builds the index file in memory in one of three formats picked by Outsourcetype
			// (delimited text, a bare XML fragment, or a control-statements XML document), then
			// uploads it, encrypting first when PGP is on. Fields are always written in descending
			// Position order.
			TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP uploading docid [{doc.Id}] index data TYPE:[{target.OutPutIndexFile.Outsourcetype}] for [{Configuration.Name}]");
			if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP uploading docid [{doc.Id}] index data TYPE:[{target.OutPutIndexFile.Outsourcetype}] for [{Configuration.Name}]"); }


			MemoryStream ms = null;
			StreamWriter sw = null;
			try
			{
				if (target.OutPutIndexFile.Outsourcetype == OutSourceType.TextFile)
				{
					//get the index file .txt option
					CsvOutSource outsource = target.OutPutIndexFile as CsvOutSource;
					// TextFile mode expects the index settings to be a CsvOutSource, whose
					// delimiter and header option are used.
					ms = new MemoryStream();
					sw = new StreamWriter(ms);

					if (outsource.IncludeHeaderRow)
					{
						//write the header out
						string[] cols = outsource.OutPutFields.OrderByDescending(m => m.Position).Select(m => m.DbName).ToArray();
						// Header columns are the configured DbNames, in the same descending
						// Position order as the data row.
						sw.WriteCsvHeaderColumns(cols, outsource.Delimiter);
					}

					List<OrderedCabinetField> column = outsource.OutPutFields.OrderByDescending(m => m.Position).ToList();
					// One slot per configured field; a field missing from the document is written
					// as an empty string so the columns keep their places.
					string[] outPutData = new string[outsource.OutPutFields.Count];
					int i = 0;
					foreach (OrderedCabinetField col in column)
					{
						var field = doc.Fields.FirstOrDefault(m => m.DbName == col.DbName);
						if (field != null)
						{
							// Null values become empty strings; others use their ToString text.
							outPutData[i] = field.IsNull ? "" : field.Value.ToString();
						}
						else
						{
							//set the output data as blank here to give the user a clue that our meta data record is out of what they specified
							outPutData[i] = "";
						}
						i++;
					}
					sw.WriteCsvDataRow(outPutData, outsource.Delimiter);
					sw.Flush();
				}
				else if (target.OutPutIndexFile.Outsourcetype == OutSourceType.Xml)
				{
					//setup the xml writer for the memory stream
					XmlWriterSettings settings = new XmlWriterSettings();
					// Fragment conformance with no declaration yields a bare document element
					// holding a fields element with one field per configured entry.
					settings.Indent = true;
					settings.ConformanceLevel = ConformanceLevel.Fragment;
					settings.OmitXmlDeclaration = true;
					XmlWriter writer = null;

					ms = new MemoryStream();
					writer = XmlWriter.Create(ms, settings);

					writer.WriteStartElement("document");
					writer.WriteAttributeString("docid", doc.Id.ToString());
					writer.WriteStartElement("fields");

					List<OrderedCabinetField> column = target.OutPutIndexFile.OutPutFields.OrderByDescending(m => m.Position).ToList();
					foreach (OrderedCabinetField col in column)
					{
						var field = doc.Fields.FirstOrDefault(m => m.DbName == col.DbName);
						if (field != null)
						{
							writer.WriteStartElement("field");
							writer.WriteAttributeString("dbname", field.DbName);
							writer.WriteAttributeString("displayname", field.DisplayName);
							writer.WriteAttributeString("datatype", field.FieldType.ToString());
							writer.WriteString(field.IsNull ? "" : field.Value.ToString());
							writer.WriteEndElement();
						}
						else
						{
							// A configured field that the document lacks is still written with the
							// configured names and type but no text.
							writer.WriteStartElement("field");
							writer.WriteAttributeString("dbname", col.DbName);
							writer.WriteAttributeString("displayname", col.DisplayName);
							writer.WriteAttributeString("datatype", col.FieldType.ToString());
							writer.WriteEndElement();
						}
					}

					writer.WriteEndElement();
					writer.WriteEndElement();

					writer.Flush();
				}
				else if (target.OutPutIndexFile.Outsourcetype == OutSourceType.DWControl)
				{
					//setup the xml writer for the memory stream
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Indent = true;
					settings.OmitXmlDeclaration = true;
					XmlWriter writer = null;

					ms = new MemoryStream();
					writer = XmlWriter.Create(ms, settings);

					//	Control file specificaiton

					writer.WriteStartDocument();
					// Control-statements root in the namespace it declares, with an xsi prefix
					// declared beside it; all fields go into a single Page element.
					writer.WriteStartElement("ControlStatements", "http://dev.docuware.com/Jobs/Control");
					writer.WriteAttributeString("xmlns", "", null, "http://dev.docuware.com/Jobs/Control");
					writer.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", "http://www.w3.org/2001/XMLSchema-instance");
					writer.WriteStartElement("Page");

					List<OrderedCabinetField> column = target.OutPutIndexFile.OutPutFields.OrderByDescending(m => m.Position).ToList();
					foreach (OrderedCabinetField col in column)
					{
						var field = doc.Fields.FirstOrDefault(m => m.DbName == col.DbName);
						if (field != null)
						{
							//[array support]
							if (!field.IsNull && field.FieldType == FieldType.Keyword)
							{
								//what we are going to do here is see if there is an array of items and write them each out
								if (field.Value is DocuWare.Platform.ServerClient.DocumentIndexFieldKeywords fieldkeywords)
								{
									// A non-null keyword field holding a keyword list writes one
									// Field element per keyword, e.g. two keywords give two
									// elements with the same dbName.
									foreach (string value in fieldkeywords.Keyword)
									{
										writer.WriteStartElement("Field");
										writer.WriteAttributeString("dbName", field.DbName);
										writer.WriteAttributeString("type", FieldTypeToDWControlString(field.FieldType));
										writer.WriteAttributeString("value", value);
										writer.WriteEndElement();
									}
								}
							}
							else
							{
								// Null keyword fields and every other type write a single Field
								// whose value is the text, or empty when the value is null.
								writer.WriteStartElement("Field");
								writer.WriteAttributeString("dbName", field.DbName);
								writer.WriteAttributeString("type", FieldTypeToDWControlString(field.FieldType));
								writer.WriteAttributeString("value", field.Value?.ToString() ?? "");
								writer.WriteEndElement();
							}
						}
						else
						{
							// Missing fields still appear, with the configured type and an empty
							// value.
							writer.WriteStartElement("Field");
							writer.WriteAttributeString("dbName", col.DbName);
							writer.WriteAttributeString("type", FieldTypeToDWControlString(col.FieldType));
							writer.WriteAttributeString("value", "");
							writer.WriteEndElement();
						}
					}

					writer.WriteEndElement();
					writer.WriteEndElement();
					writer.WriteEndDocument();
					writer.Flush();
				}

				// Rewound so the copy to disk or the upload starts at the first byte.
				ms.Position = 0;

				if (target.EncryptWithPGP)
				{

					string encryptedfolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\DWAddOns\Process Server\EncryptedFiles\";
					if (!Directory.Exists(encryptedfolder))
					{
						Directory.CreateDirectory(encryptedfolder);
					}
					// indexdestination is already the final index name, so the encrypted file is
					// that name plus PGPExtension, matching the name checked for uniqueness.
					FileInfo source = new FileInfo(encryptedfolder + indexdestination);
					FileInfo encrypted = new FileInfo(encryptedfolder + indexdestination + target.PGPExtension);
					// The using disposes ms once it is copied; closing a MemoryStream again in the
					// finally has no effect.
					using (ms)
					{
						using (FileStream stream = new FileStream(source.FullName, FileMode.Create, FileAccess.ReadWrite))
						{
							ms.CopyTo(stream);
						}
					}
					OpenPgp.EncryptFile(source.FullName, encrypted.FullName, target.PublicKeyPath, false, false);
					source.Delete();

					//now we want to open the data again in mem and copy it off to the memory stream again
					MemoryStream ms2 = new MemoryStream();
					using (FileStream stream = encrypted.OpenRead())
					{
						stream.CopyTo(ms2);
					}
					ms2.Position = 0;
					indexdestination = encrypted.Name;
					encrypted.Delete();

					// The encrypted copy is uploaded under the encrypted file's name; a failed
					// upload throws its stored exception.
					var upload = await ftpClient.UploadDocumentAsync(ms2, indexdestination, new List<CancellationToken> { externaltoken, internaltoken, errortoken });
					if (!upload.Succeeded)
					{
						throw upload.ex;
					}
				}
				else
				{
					//just upload to the ftp
					var upload = await ftpClient.UploadDocumentAsync(ms, indexdestination, new List<CancellationToken> { externaltoken, internaltoken, errortoken });
					if (!upload.Succeeded)
					{
						throw upload.ex;
					}
				}
			}
			catch (Exception ex)
			{
				TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - FTP failed uploading docid [{doc.Id}] - [{indexdestination}] index data for [{Configuration.Name}]");
				if (Log != null) { Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, FTP failed uploading docid [{doc.Id}] - [{indexdestination}] index data for [{Configuration.Name}]"); }
				// Rethrown after logging so UploadDocument and then the row's catches treat it as
				// a failed row.
				throw ex;
			}
			finally
			{
				// Closing the writer also closes the stream it wraps; errors while closing are
				// ignored.
				try { sw?.Close(); } catch { }
				try { ms?.Close(); } catch { }
			}
			Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, Index file written for {doc.Id.ToString()} at: {indexdestination}");
		}

		/// <summary>
		/// private method to translate dwcontrol field type int to the string
		/// </summary>
		/// <param name="type"></param>
		private string FieldTypeToDWControlString(FieldType type)
		{
			// Date and DateTime both map to Date, Decimal and Numeric to Numeric, and any type not
			// listed, such as plain text, to Text.
			switch (type)
			{
				case FieldType.Date:
					return "Date";
				case FieldType.DateTime:
					return "Date";
				case FieldType.Decimal:
					return "Numeric";
				case FieldType.Keyword:
					return "Keyword";
				case FieldType.Memo:
					return "Memo";
				case FieldType.Numeric:
					return "Numeric";
				case FieldType.Table:
					return "Table";
				default:
					return "Text";
			}
		}

		#endregion methods
	}
}
