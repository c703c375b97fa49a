/*
 * Copies documents returned by a search on a source file cabinet into a destination file cabinet
 * through a store dialog. Init stores the configuration, picks the source and destination
 * connections from the supplied list by id and keeps two cancellation tokens, and Run must come
 * after it. Run connects both sides, loads both cabinets and the search dialog, then works through
 * the query results one block at a time. For each document it starts a background task and holds
 * back new rows while more than five are running. Each row task locks the source document,
 * transfers it whole, by section or by PDF page, writes a success or failure value back to a
 * source field, and may delete the source. Progress and Log events report each step.
 */
using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query;
using PrisaTor.IPC.Tasks;
using LorriTo.Process.Tasks.Pdf.Concrete;
using LorriTo.Process.Tasks.Pdf.FileSystem;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Rendering.PdfEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LorriTo.Process.Tasks.Pdf.Processors
{
    /// <summary>
    /// Run reads every field that Init sets, so Init has to be called first or the first use of
    /// Configuration fails.
    /// </summary>
    internal class ProcessorForCabinet : IProcessorForTarget
    {
        //Public properties
        public PdfTaskConfiguration Configuration { get; internal set; }
        //Private members
        private FileCabinetTarget target = null;
        /// <summary>
        /// Either connection stays null when no entry in the list has a matching id; Run checks for
        /// that and throws before doing any work.
        /// </summary>
        private Connectivity srcconn = null, destconn = null;
        /// <summary>
        /// Run, the row loop and the download helpers check all three tokens. A cancellation on any
        /// one of them stops new rows from starting and makes the next download or split step throw
        /// OperationCanceledException.
        /// </summary>
        private System.Threading.CancellationToken externaltoken;
        private System.Threading.CancellationToken internaltoken;
        private System.Threading.CancellationToken errortoken;

        //Public events
        public event ProgressDelegate Progress = null;

        public event LogDelegate Log = null;

        /// <summary>
        /// Keeps the inputs for a later Run and returns this instance so the caller can chain Init
        /// and Run. If the configured target is not a FileCabinetTarget, target stays null and both
        /// connection lookups compare against null ids.
        /// </summary>
        public IProcessorForTarget Init(List<Connectivity> _connections, PdfTaskConfiguration _config, System.Threading.CancellationToken _external, System.Threading.CancellationToken _internal)
        {
            Configuration = _config;
            target = Configuration.Target as FileCabinetTarget;
            // The first connection whose id matches wins, so duplicate ids in the list resolve to
            // the earliest entry.
            srcconn = _connections.FirstOrDefault(m => m.ConnectionId == (_config.Target as FileCabinetTarget)?.SourceConnectionId);
            destconn = _connections.FirstOrDefault(m => m.ConnectionId == (_config.Target as FileCabinetTarget)?.DestinationConnectionId);
            externaltoken = _external;
            internaltoken = _internal;
            return this;
        }

        /// <summary>
        /// Order of work: build the query, check and connect both connections, load both cabinets,
        /// load the search dialog, run the query, then process blocks until the result reports no
        /// more. Failures before the row loop throw out of Run. Failures inside one row are logged
        /// and do not stop the other rows.
        /// </summary>
        public async Task Run()
        {
            // i is a running progress counter shared with the local functions below and is never
            // reset between blocks. processed counts rows across all blocks. resultblockfailures
            // counts failed next-block fetches over the whole run.
            int i = 2, processed = 0, resultblockfailures = 0;
            // The block size comes from the source connection. A missing connection or a
            // MaximumResultBlock below 1 falls back to 100, so a value of 0 asks for 100 rows per
            // block.
            QueryExpression expression = new QueryExpression
            {
                QueryOperation = Configuration.Target.Query.QueryExpression,
                Conditions = Configuration.Target.Query.Conditions,
                Sorting = Configuration.Target.Query.Sorting,
                Count = srcconn == null || srcconn.MaximumResultBlock < 1 ? 100 : srcconn.MaximumResultBlock
            };
            TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Loading assigned file cabinet [{Configuration.Target.Query.FileCabinet}]");
            // Both connection checks run after the expression is built, which is why the block
            // size expression guards against a null source connection on its own.
            if (srcconn == null)
            {
                throw new Exception("Invalid source connection assignment [" + Configuration.Name + " - " + Configuration.Id + "]");
            }

            if (destconn == null)
            {
                throw new Exception("Invalid destination connection assignment [" + Configuration.Name + " - " + Configuration.Id + "]");
            }
            // Connect runs only when the connection reports that it is not yet connected, so an
            // already open connection is reused.
            if (!srcconn.IsConnected)
            {
                srcconn.Connect();
            }

            if (!destconn.IsConnected)
            {
                destconn.Connect();
            }

            TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Loading assigned source file cabinet [{Configuration.Target.Query.FileCabinet}]");
            var srccab = srcconn.GetFileCabinet(Configuration.Target.Query.FileCabinet);
            TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Loading assigned destination file cabinet [{target.DestinationFileCabinet.Id}]");
            var destcab = destconn.GetFileCabinet(target.DestinationFileCabinet.Id);

            if (srccab != null && destcab != null)
            {
                // Loading only the cabinets that are not loaded yet and awaiting them together
                // lets both loads overlap. An empty list makes WhenAll finish at once.
                List<Task> loadtasks = new List<Task>();
                if (!srccab.IsLoaded)
                {
                    loadtasks.Add(srccab.LoadSelfAsync());
                }

                if (!destcab.IsLoaded)
                {
                    loadtasks.Add(destcab.LoadSelfAsync());
                }

                await Task.WhenAll(loadtasks.ToArray());

                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Loading assigned search dialog [{Configuration.Target.Query.SearchDialog}]");
                IDialog searchdialog = srccab.GetSearchDialog(Configuration.Target.Query.SearchDialog);
                if (searchdialog != null)
                {
                    // This is the first visible progress step. i goes from 2 to 3 against a fixed
                    // total of 100, until the real row count is known.
                    Progress?.Invoke(new ProgressEventArgs
                    {
                        Current = ++i,
                        Total = 100,
                        CurrentActionText = "Preparing query...",
                        JobId = Configuration.Id,
                        Sender = this.Configuration,
                        Title = "Running PDF task"
                    });

                    if (!searchdialog.IsLoaded)
                    {
                        await searchdialog.LoadSelfAsync();
                    }

                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Executing query against dialog [{searchdialog.DisplayName}]");
                    // The expression's Count sets how many rows come back in this first block.
                    // Later blocks are fetched through GetNextAsync on the result object.
                    IQueryResult results = await searchdialog.GetQueryResultsAsync(expression);

                    TraceLogger.Debug(string.Format("{0} - Query returned results [{1} - Has more? {2}]", DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz"), results.Count.Count.ToString(), results.Count.HasMore.ToString()));
                    Log?.Invoke(string.Format("{0}, ACTION, Query returned results [{1} - Has more? {2}]", DateTime.Now.ToString("MM/dd/yyy h:mmtt"), results.Count.Count.ToString(), results.Count.HasMore.ToString()));
                    // When the query returns no rows, nothing below runs and Run ends without
                    // error.
                    if (results.Count.Count > 0)
                    {
                        bool hasmore = false;
                        // The progress total covers the steps reported so far, one per row and one
                        // extra. With i at 3 and 50 rows, progMax is 54.
                        int progMax = (i + results.Count.Count) + 1;

                        // Captures i and progMax by reference, so a status sent during a store
                        // shows the latest row number the loop has reached, not the row being
                        // stored.
                        void Status(string e)
                        {
                            Progress?.Invoke(new ProgressEventArgs
                            {
                                Current = i,
                                Total = progMax,
                                CurrentActionText = e,
                                JobId = Configuration.Id,
                                Sender = this.Configuration,
                                Title = "Running PDF task"
                            });
                        }

                        // Handles one document on a worker thread. Every exception is caught here
                        // or in the inner blocks and logged, so the returned task normally
                        // finishes without a fault. After a failure, the WhenAll in the loop only
                        // surfaces errors thrown outside this try.
                        async Task ProcessRow(object document)
                        {
                            try
                            {
                                IDocument r = document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument;
                                if (!r.IsLoaded)
                                {
                                    await r.LoadSelfAsync();
                                }

                                // Records with no file content cannot be downloaded or stored.
                                // They are skipped with a log line and a progress event, and the
                                // source is neither updated nor deleted.
                                if (r.IsDbRecord == false)
                                {
                                    // A missing store dialog setting, or a dialog the destination
                                    // cannot supply, throws into the outer catch of this function.
                                    // That catch only logs, so no lock is taken and no failure
                                    // value is written.
                                    if (target.StoreDialog == null)
                                    {
                                        throw new Exception("No target store dialog is applied");
                                    }
                                    IStoreDialog sd = await destcab.GetStoreDialogAsync(target.StoreDialog.Id);
                                    if (sd != null)
                                    {
                                        TraceLogger.Information("Processing task internal for row");
                                        if (r != null)
                                        {
                                            Log?.Invoke(string.Format("{0}, ACTION, Processing docid [{1}]", DateTime.Now.ToString("MM/dd/yyy h:mmtt"), r.Id.ToString()));
                                            TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Processing docid [{r.Id.ToString()}]");
                                            if (target != null)
                                            {
                                                try
                                                {
                                                    // The source document is locked before any transfer.
                                                    // Every catch below except the LockException one
                                                    // tries to release the lock again, and the success
                                                    // path releases it after the index update.
                                                    r.LockDocument(r.Create20SecondLock());
                                                    // Converts the configured source to destination
                                                    // field pairs into the export map. A null
                                                    // FieldMappings gives an empty map.
                                                    List<FieldExportMap> map = new List<FieldExportMap>();
                                                    if (target.FieldMappings != null)
                                                    {
                                                        foreach (var m in target.FieldMappings)
                                                        {
                                                            map.Add(new FieldExportMap
                                                            {
                                                                SourceField = m.SourceField,
                                                                DestinationField = m.DestinationField
                                                            });
                                                        }
                                                    }
                                                    // The store parameter carries the internal token and
                                                    // the Status callback, so the store calls can
                                                    // observe cancellation and report progress through
                                                    // this processor.
                                                    StoreParameter sp = new StoreParameter(r, map, internaltoken, (e) => Status(e), target.ExportWithAnnotations, target.ConvertToPDF);
                                                    // The split path is taken for a multi-section
                                                    // document when clipped sections are to become
                                                    // separate documents, or for any document when PDFs
                                                    // are to be split into pages. Everything else is
                                                    // stored as a single transfer.
                                                    if ((r.Sections.Count > 1 && target.SplitClippedToDocs) || target.SplitPDFToPages)
                                                    {
                                                        await TransferWithSplit(r, sd, sp);
                                                    }
                                                    else
                                                    {
                                                        await TransferWithoutSplit(r, sd, sp);
                                                    }
                                                    // The success value is written only after the
                                                    // transfer returned without throwing, and only for
                                                    // the OnSuccess and OnSuccessOrFailure modes. The
                                                    // field is matched by DbName against the source
                                                    // document's own fields.
                                                    if ((target.SourceUpdate != null) && (target.SourceUpdate.Mode != UpdateMode.None) && (target.SourceUpdate.Field != null) && (target.SourceUpdate.Mode == UpdateMode.OnSuccess | target.SourceUpdate.Mode == UpdateMode.OnSuccessOrFailure))
                                                    {
                                                        IIndexField field = r.Fields.FirstOrDefault(m => m.DbName == target.SourceUpdate.Field.DbName);
                                                        field.Value = target.SourceUpdate.SuccessValue;
                                                        await r.UpdateIndexFieldsAsync(new List<IIndexField>() { field });
                                                    }
                                                    // The lock is released before the optional delete,
                                                    // so the delete works on an unlocked document.
                                                    r.LockDocument(r.CreateLockRelease());
                                                    // Deletion happens only after a completed transfer
                                                    // and source update. Any failure earlier in this
                                                    // block skips it.
                                                    if (target.DeleteAfterExport)
                                                    {
                                                        TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Cabinet target deleting docid [{r.Id}] for [{Configuration.Name}]");
                                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, Cabinet target deleting docid [{r.Id}] for [{Configuration.Name}]");
                                                        await r.DeleteSelfAsync();
                                                    }
                                                }
                                                catch (LockException lex)
                                                {
                                                    // A lock failure is only logged. There is no lock
                                                    // release and no failure value for the source.
                                                    Log?.Invoke(DateTime.Now.ToString("MM/dd/yyy h:mmtt") + ", OUTPUT, " + lex.Message);
                                                    TraceLogger.Debug(lex.Message);
                                                }
                                                catch (OperationCanceledException opcex)
                                                {
                                                    // Cancellation releases the lock on a best-effort
                                                    // basis and is swallowed, so the row task completes
                                                    // normally. No failure value is written, because a
                                                    // cancelled row is not treated as failed.
                                                    try
                                                    {
                                                        r.LockDocument(r.CreateLockRelease());
                                                    }
                                                    catch { }
                                                    TraceLogger.Debug(opcex.Message);
                                                }
                                                catch (OutOfMemoryException oomex)
                                                {
                                                    try
                                                    {
                                                        r.LockDocument(r.CreateLockRelease());
                                                    }
                                                    catch { }
                                                    // After an out-of-memory failure, a full collection
                                                    // is forced before the failure update, so the index
                                                    // update has a better chance to run.
                                                    GC.Collect();
                                                    TraceLogger.Error(oomex);

                                                    #region On failure update if applicable
                                                    // This failure update runs for the OnFailure and
                                                    // OnSuccessOrFailure modes. An error while writing
                                                    // the value is logged and does not escape the row.
                                                    if ((target.SourceUpdate != null) && (target.SourceUpdate.Mode != UpdateMode.None) && (target.SourceUpdate.Field != null) && (target.SourceUpdate.Mode == UpdateMode.OnFailure | target.SourceUpdate.Mode == UpdateMode.OnSuccessOrFailure))
                                                    {
                                                        try
                                                        {
                                                            IIndexField field = r.Fields.FirstOrDefault(m => m.DbName == target.SourceUpdate.Field.DbName);
                                                            field.Value = target.SourceUpdate.FailureValue;
                                                            await r.UpdateIndexFieldsAsync(new List<IIndexField>() { field });
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Exeption while updating {r.Id.ToString()}] index data with fail value [{target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}");
                                                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, Exeption while updating [{r.Id.ToString()}] index data with fail value [{target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}");
                                                        }
                                                    }
                                                    #endregion
                                                }
                                                catch (AggregateException aggex)
                                                {
                                                    try
                                                    {
                                                        r.LockDocument(r.CreateLockRelease());
                                                    }
                                                    catch { }
                                                    // For an aggregate failure, the innermost exception
                                                    // is logged, because the wrapper message says little
                                                    // about the cause.
                                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, {aggex.GetBaseException()?.Message}");
                                                    TraceLogger.Error(aggex.GetBaseException());

                                                    #region On failure update if applicable
                                                    if ((target.SourceUpdate != null) && (target.SourceUpdate.Mode != UpdateMode.None) && (target.SourceUpdate.Field != null) && (target.SourceUpdate.Mode == UpdateMode.OnFailure | target.SourceUpdate.Mode == UpdateMode.OnSuccessOrFailure))
                                                    {
                                                        try
                                                        {
                                                            IIndexField field = r.Fields.FirstOrDefault(m => m.DbName == target.SourceUpdate.Field.DbName);
                                                            field.Value = target.SourceUpdate.FailureValue;
                                                            await r.UpdateIndexFieldsAsync(new List<IIndexField>() { field });
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Exeption while updating {r.Id.ToString()}] index data with fail value [{target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}");
                                                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, Exeption while updating [{r.Id.ToString()}] index data with fail value [{target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}");
                                                        }
                                                    }
                                                    #endregion
                                                }
                                                catch (Exception exx)
                                                {
                                                    // Any other transfer error follows the same steps:
                                                    // best-effort lock release, then an error log, then
                                                    // the optional failure value.
                                                    try
                                                    {
                                                        r.LockDocument(r.CreateLockRelease());
                                                    }
                                                    catch { }
                                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, {exx.Message}");
                                                    TraceLogger.Error(exx);
                                                    #region On failure update if applicable
                                                    if ((target.SourceUpdate != null) && (target.SourceUpdate.Mode != UpdateMode.None) && (target.SourceUpdate.Field != null) && (target.SourceUpdate.Mode == UpdateMode.OnFailure | target.SourceUpdate.Mode == UpdateMode.OnSuccessOrFailure))
                                                    {
                                                        try
                                                        {
                                                            IIndexField field = r.Fields.FirstOrDefault(m => m.DbName == target.SourceUpdate.Field.DbName);
                                                            field.Value = target.SourceUpdate.FailureValue;
                                                            await r.UpdateIndexFieldsAsync(new List<IIndexField>() { field });
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Exeption while updating {r.Id.ToString()}] index data with fail value [{target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}");
                                                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")}, ACTION, Exeption while updating [{r.Id.ToString()}] index data with fail value [{target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}");
                                                        }
                                                    }
                                                    #endregion
                                                }
                                            }
                                            r = null;
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("Unable to get storedialog");
                                    }
                                }
                                else
                                {
                                    // A skipped record still counts toward i and processed in the
                                    // loop, so it uses up one progress step.
                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, DbRecord skipping docid [{r.Id.ToString()}]");
                                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - DbRecord skipping docid [{r.Id.ToString()}]");
                                    Progress?.Invoke(new ProgressEventArgs
                                    {
                                        Current = i,
                                        Total = progMax,
                                        CurrentActionText = "Skipping DbRecord...",
                                        JobId = Configuration.Id,
                                        Sender = this.Configuration,
                                        Title = "Running PDF task"
                                    });
                                }
                                r = null;
                            }
                            catch (Exception rowex)
                            {
                                // Catches failures outside the per-document try, such as load
                                // errors, a missing store dialog or a cast that yields null. It
                                // keeps these from faulting the row task.
                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, {rowex.Message}");
                                TraceLogger.Error(rowex);
                            }
                        }

                        // Raised when a row task is started and lowered by that task's
                        // continuation. It uses Interlocked because the continuations run on pool
                        // threads while the loop reads it.
                        int currentTaskCount = 0;

                        List<Task> tasks = new List<Task>();
                        // Replaced with a fresh token for every run that has rows, before any row
                        // task starts. GetFileDownloads and the loop checks read it as the third
                        // stop signal.
                        errortoken = new System.Threading.CancellationTokenSource().Token;
                        //initial state
                        Progress?.Invoke(new ProgressEventArgs
                        {
                            Current = i,
                            Total = progMax,
                            CurrentActionText = "Processing results...",
                            JobId = Configuration.Id,
                            Sender = this.Configuration,
                            Title = "Running PDF task"
                        });
                        // Each pass handles one result block. The cancellation check at the top
                        // stops the loop before the next block's rows are started.
                        do
                        {
                            //if we have a cancellation
                            if (externaltoken.IsCancellationRequested || internaltoken.IsCancellationRequested || errortoken.IsCancellationRequested)
                            {
                                break;
                            }

                            // A break inside this loop only ends the current block. The tasks
                            // already started are still awaited, and the next block may still be
                            // fetched before the top-of-loop check ends the run.
                            foreach (IDocument r in results.Items)
                            {
                                Progress?.Invoke(new ProgressEventArgs
                                {
                                    Current = ++i,
                                    Total = progMax,
                                    CurrentActionText = "Processing next row",
                                    JobId = Configuration.Id,
                                    Sender = this.Configuration,
                                    Title = "Running PDF task"
                                });
                                //if we have a cancelled flag break out
                                if (externaltoken.IsCancellationRequested || internaltoken.IsCancellationRequested || errortoken.IsCancellationRequested)
                                {
                                    break;
                                }
                                System.Threading.Interlocked.Increment(ref currentTaskCount);
                                // LongRunning asks the scheduler for a dedicated thread. Unwrap
                                // turns the Task<Task> returned for the async ProcessRow into a
                                // task that finishes when the row's work is done, not when its
                                // first await is reached.
                                Task task = Task.Factory.StartNew(ProcessRow, r, TaskCreationOptions.LongRunning).Unwrap();
                                tasks.Add(task);
                                #region Work queue limit code
                                // The continuation is added to the list as well, so the later
                                // WhenAll also waits for the log line and the counter decrement.
                                // Each foreach iteration has its own r, so the continuation logs
                                // the right document id.
                                tasks.Add(task.ContinueWith(t =>
                                {
                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Task completion status for current row [{r.Id.ToString()} - {t.Status.ToString()}]");
                                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Task completion status for current row [{r.Id.ToString()} - {t.Status.ToString()}]");
                                    System.Threading.Interlocked.Decrement(ref currentTaskCount);
                                }));
                                // This blocks the calling thread and waits at least 100 ms per row
                                // even when few tasks are running. With six running it keeps
                                // sleeping until one of them finishes and brings the count back to
                                // five.
                                do
                                {
                                    //sleep and wait while more than 5 work items are running
                                    System.Threading.Thread.Sleep(100);
                                } while (currentTaskCount > 5);
                                #endregion
                                #region Api throttle
                                // An extra delay of 10 ms per unit of the connection's
                                // PauseApiIterateRows setting. A setting of 20 adds about 200 ms
                                // between rows, and 0 or less adds none.
                                for(int f = 0; f < srcconn.PauseApiIterateRows; f++)
                                {
                                    System.Threading.Thread.Sleep(10);
                                }
                                #endregion
                                // processed counts every row started in every block and feeds the
                                // has-more test below.
                                processed++;
                            }
                            try
                            {
                                // Waits for the whole block before the next block is requested.
                                // Cancellation exceptions are ignored here, and any other base
                                // exception from an aggregate is rethrown out of Run.
                                await Task.WhenAll(tasks.ToArray());
                            }
                            catch (AggregateException agEx)
                            {
                                Exception ex = agEx.GetBaseException();
                                if (ex.GetType() != typeof(OperationCanceledException))
                                {
                                    throw ex;
                                }
                            }
                            catch (OperationCanceledException)
                            {
                            }

                            // Clearing the list keeps the next block's WhenAll from waiting on
                            // finished tasks again.
                            tasks.Clear();

                            // Another block is requested if the result says it has more, or if its
                            // reported count is larger than the rows started so far. A count of
                            // 250 with 100 processed asks for another block. The non-short-circuit
                            // | evaluates both sides.
                            if (results.HasMore | results.Count.Count > processed)
                            {
                                hasmore = true;
                                // Retries the next-block fetch only for ApiException. The loop
                                // exits through the break after a successful fetch, or by
                                // throwing.
                                while (true)
                                {
                                    try
                                    {
                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Attempting to get next result block");
                                        TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Attempting to get next result block");
                                        results = await results.GetNextAsync();
                                    }
                                    catch (ApiException apiex)
                                    {
                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, {apiex.Message}");
                                        TraceLogger.Error(apiex);
                                        resultblockfailures++;
                                        // The failure counter is not reset after a successful
                                        // fetch. The sixth API failure across the whole run aborts
                                        // it, even if the failures happened in different blocks.
                                        if (resultblockfailures > 5)
                                        {
                                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, Result block failures exceeded 5, aborting task");
                                            TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, Result block failures exceeded 5, aborting task");
                                            throw new Exception("Result block failures exceeded 5, aborting task");
                                        }
                                        continue;
                                    }
                                    catch (Exception blockex)
                                    {
                                        // A non-API error while fetching the next block is logged
                                        // and rethrown, which ends Run without retrying.
                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, {blockex.Message}");
                                        TraceLogger.Error(blockex);
                                        throw blockex;
                                    }
                                    break;
                                }
                            }
                            else
                            {
                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Result object says no more items");
                                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Result object says no more items");
                                hasmore = false;
                            }
                        } while (hasmore);
                    }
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

        /// <summary>
        /// Downloads the document's content in the form the split transfer needs: one result per
        /// section when clipped sections are split and there is more than one, otherwise one result
        /// for the whole document. A null or empty download throws, so callers never get an entry
        /// without content.
        /// </summary>
        private async Task<List<FileDownloadResult>> GetFileDownloads(IDocument doc)
        {
            List<FileDownloadResult> results = new List<FileDownloadResult>();
            // Annotations and PDF conversion follow the target settings. With ConvertToPDF off,
            // the server's default file type is requested.
            FileDownload request = new FileDownload { AutoPrint = false, DirectDownload = false, KeepAnnotations = target.ExportWithAnnotations, Layers = null, TargetFileType = (target.ConvertToPDF ? PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownLoadType.PDF : PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownLoadType.Default) };
            externaltoken.ThrowIfCancellationRequested();
            internaltoken.ThrowIfCancellationRequested();
            errortoken.ThrowIfCancellationRequested();
            // Uses the same section test as the routing in ProcessRow, so documents sent to the
            // split path only because of page splitting are downloaded whole here.
            if (target.SplitClippedToDocs && doc.Sections.Count > 1)
            {
                for (int sectionidx = 0; sectionidx < doc.Sections.Count; sectionidx++)
                {
                    FileDownloadResult result = await doc.GetSectionDownload(request, sectionidx);
                    if (result == null || !(result.HasContent))
                    {
                        throw new Exception("File content download failed!");
                    }
                    results.Add(result);
                    externaltoken.ThrowIfCancellationRequested();
                    internaltoken.ThrowIfCancellationRequested();
                    errortoken.ThrowIfCancellationRequested();
                }
            }
            else
            {
                FileDownloadResult result = await doc.GetFileDownload(request);
                if (result == null || !(result.HasContent))
                {
                    throw new Exception("File content download failed!");
                }
                results.Add(result);
                externaltoken.ThrowIfCancellationRequested();
                internaltoken.ThrowIfCancellationRequested();
                errortoken.ThrowIfCancellationRequested();
            }
            return results;
        }

        /// <summary>
        /// Stores each downloaded file as one or more new documents in the destination. With page
        /// splitting on, every page of a multi-page PDF becomes its own document, and one failed
        /// store stops the rest.
        /// </summary>
        private async Task TransferWithSplit(IDocument doc, IStoreDialog storedialog, StoreParameter sp)
        {
            try
            {
                List<FileDownloadResult> fileresults = await GetFileDownloads(doc);
                int fileidx = 0;
                while (fileidx < fileresults.Count)
                {
                    FileDownloadResult result = fileresults[fileidx]; IDocument storeddoc;
                    // A new engine is created and disposed for each downloaded file, so page data
                    // from one file never carries over into the next.
                    using (PdfImageEngine engine = new PdfImageEngine())
                    {
                        // Only PDF content is loaded for splitting. Other content types are stored
                        // whole in the loop below.
                        if (result.ContentType.Equals("application/pdf", StringComparison.OrdinalIgnoreCase) && target.SplitPDFToPages)
                        {
                            engine.LoadPdfFromBufferForSplitting(result.Contents);
                        }
                        externaltoken.ThrowIfCancellationRequested();
                        internaltoken.ThrowIfCancellationRequested();
                        errortoken.ThrowIfCancellationRequested();
                        int currentpage = 0;
                        // currentpage starts at 1 on the first pass. The loop repeats only while
                        // page splitting is on and pages remain, so a three-page PDF stores pages
                        // 1, 2 and 3 as separate documents and a non-split file runs once.
                        do
                        {
                            currentpage++;
                            storeddoc = null;
                            byte[] contents = null;
                            // A single-page PDF is stored from the original bytes rather than
                            // re-saved through the engine.
                            if (result.ContentType.Equals("application/pdf", StringComparison.OrdinalIgnoreCase) && target.SplitPDFToPages && engine.GetPageCount(true) > 1)
                            {
                                contents = engine.SavePdfPageToByte(currentpage);
                            }
                            else
                            {
                                contents = result.Contents;
                            }
                            // Every piece is stored with the same store parameter, so each new
                            // document gets the same mapped index values from the source.
                            storeddoc = await storedialog.StoreContentAutoChunkAsync(sp, contents, result.ContentType, result.FileName);
                            if (storeddoc != null)
                            {
                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, Transferred to docid [{storeddoc.Id.ToString()}] from docid [{doc.Id.ToString()}]");
                                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Transferred to docid [{storeddoc.Id.ToString()}]");
                                storeddoc = null;
                            }
                            else
                            {
                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, Failed to transfer docid with id {doc.Id.ToString()}");
                                throw new Exception("Failed to transfer docid with id " + doc.Id.ToString());
                            }
                        } while (target.SplitPDFToPages && currentpage < engine.GetPageCount(true));
                    }
                    fileidx++;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Stores the source document as a single destination document through the store dialog,
        /// without downloading content here. A null result from the store throws, so ProcessRow
        /// treats it as a failed transfer.
        /// </summary>
        private async Task TransferWithoutSplit(IDocument doc, IStoreDialog storedialog, StoreParameter sp)
        {
            try
            {
                IDocument storeddoc = null;
                // Without PDF conversion, a multi-section document keeps its sections through the
                // sectioned store calls. With conversion on, or with one section, the plain store
                // is used. AlwaysChunkUpload chooses the chunked variant in both cases.
                if (target.ConvertToPDF == false && doc.Sections.Count > 1)
                {
                    if (target.AlwaysChunkUpload)
                    {
                        storeddoc = await storedialog.ChunkStoreSectionedDocumentAsync(sp);
                    }
                    else
                    {
                        storeddoc = await storedialog.StoreSectionedDocumentAsync(sp);
                    }
                }
                else
                {
                    if (target.AlwaysChunkUpload)
                    {
                        storeddoc = await storedialog.ChunkStoreDocumentAsync(sp);
                    }
                    else
                    {
                        storeddoc = await storedialog.StoreDocumentAsync(sp);
                    }
                }
                if (storeddoc != null)
                {
                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, Transferred to docid [{storeddoc.Id.ToString()}] from docid [{doc.Id.ToString()}]");
                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Transferred to docid [{storeddoc.Id.ToString()}]");
                    storeddoc = null;
                }
                else
                {
                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, Failed to transfer docid with id {doc.Id.ToString()}");
                    throw new Exception("Failed to transfer docid with id " + doc.Id.ToString());
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
