/*
 * Exports documents found by a configured file cabinet query into a folder, optionally converted
 * to PDF, split per section or per page, with index files and PGP encryption. Init stores the
 * configuration, the matching connection and two cancellation tokens. Run then queries in result
 * blocks, starts one task per row, throttles the tasks to the processor count and waits for each
 * block to finish before fetching the next. Each row task locks the document, downloads it through
 * GetFileDownloads, picks a free name with CreateUniqueFileName under a file name lock, and writes
 * through SaveDocToFile. It then updates a source index field and may delete the document. Init
 * must run before Run.
 */
using VelriLix.Serialization;
using DocuWare.Platform.ServerClient;
using PrisaTor.DocuWare.Api;
using PrisaTor.IPC.Tasks;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Rendering.PdfEngine;
using LorriTo.Process.Tasks.Pdf.FileSystem;
using LorriTo.Process.Tasks.Pdf.Service.Workflow;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace LorriTo.Process.Tasks.Pdf.Processors
{
    /// <summary>
    /// Processes one or more assigned PDF exports on demand.
    /// </summary>
    internal class ProcessorForFolder : IProcessorForTarget
    {
        #region Private Fields
        /// <summary>
        /// Folder settings taken from Configuration.Target by an as-cast in Init. It is null when
        /// the target is some other type, and in that case rows end before any download.
        /// </summary>
        FileFolderTarget target;
        /// <summary>
        /// Connection chosen in Init by matching ConnectionId; Run throws when it is null. Its
        /// MaximumResultBlock sets the query block size and its PauseApiIterateRows sets the pause
        /// between rows.
        /// </summary>
        Connectivity conn;
        /// <summary>
        /// Tokens handed in by Init. Every cancellation check in this class tests both of these
        /// plus errortoken, so cancelling either one stops new rows, new blocks and further
        /// downloads or writes at the next check.
        /// </summary>
        CancellationToken externaltoken;
        CancellationToken internaltoken;
        /// <summary>
        /// Set to a fresh token each time Run reaches the row loop, and checked together with the
        /// two tokens above.
        /// </summary>
        CancellationToken errortoken;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the configuration object for the task.
        /// </summary>
        /// <value>
        /// A <see cref="PdfTaskConfiguration"/> instance containing all the configuration information for the task. 
        /// </value>
        public PdfTaskConfiguration Configuration { get; internal set; }
        #endregion

        #region Public Events
        /// <summary>
        /// Raised with running row counts for a progress display. Total is computed once from the
        /// first block's reported count.
        /// </summary>
        public event ProgressDelegate Progress;
        /// <summary>
        /// Receives text lines for the task log, such as "time [id], ACTION, message". TraceLogger
        /// gets a separate diagnostic copy of the events.
        /// </summary>
        public event LogDelegate Log;
        #endregion

        #region Public Methods
        /// <summary>
        /// Initializes the processor.
        /// </summary>
        /// <returns>An initialized object that implements the <see cref="IProcessorForTarget"/> interface.</returns>
        public IProcessorForTarget Init(List<Connectivity> _connections, PdfTaskConfiguration _config, CancellationToken _external, CancellationToken _internal)
        {
            // Init only stores state and returns this for chaining. Nothing is connected or
            // validated until Run.
            Configuration = _config;
            // The as-cast turns a non-folder target into null instead of throwing, and the row
            // tasks in Run check for that null before any file work.
            target = Configuration.Target as FileFolderTarget;
            // Takes the first connection whose ConnectionId equals the configured one. The result
            // is null when none match or the list is empty, and Run reports that as an invalid
            // assignment. A null list itself throws here.
            conn = _connections.FirstOrDefault(m => m.ConnectionId == Configuration.ConnectionId);
            externaltoken = _external;
            internaltoken = _internal;

            return this;
        }
        /// <summary>
        /// The processor entry point contains the actual code for traversing documents and processing output.
        /// </summary>
        /// <returns>Nothing. This is an awaitable action.</returns>
        public async Task Run()
        {
            // Counts failed attempts to fetch the next result block. Each row task sets it back to
            // 0 after its duplicate check, so a block whose rows ran clears the count. The abort
            // at more than 5 therefore applies to failures that follow one another with no row
            // work in between.
            int resultblockfailures = 0;
            if (conn == null)
            {
                // The message carries the task name and id, so the missing assignment can be
                // traced back to its configuration.
                throw new Exception($"Invalid connection assignment [{Configuration.Name} - {Configuration.Id}]");
            }
            TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Checking connection current status [{conn.IsConnected.ToString()}]");
            if (!conn.IsConnected)
            {
                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Attempting connection initialization.");
                // Reconnects only when the connection reports itself disconnected.
                conn.Connect();
            }

            // The status is logged again here, but Run goes on without checking it.
            TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Validating connection current status [{conn.IsConnected.ToString()}]");

            // Builds the query from the configured target's operation, conditions and sorting;
            // Count sets how many rows each block returns.
            var expression = new PrisaTor.DocuWare.Api.Organizations.FileCabinets.Query.QueryExpression();
            expression.QueryOperation = Configuration.Target.Query.QueryExpression;
            expression.Conditions = Configuration.Target.Query.Conditions;
            expression.Sorting = Configuration.Target.Query.Sorting;
            // Block size falls back to 100 when the connection's limit is below 1. For example, a
            // MaximumResultBlock of 0 gives blocks of 100, and 500 gives blocks of 500.
            expression.Count = conn.MaximumResultBlock < 1 ? 100 : conn.MaximumResultBlock;

            TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Loading assigned file cabinet [{Configuration.Target.Query.FileCabinet}]");
            // The cabinet and the search dialog are both looked up by their configured names. If
            // either is null, Run ends with an exception in the matching else branch.
            var cab = conn.GetFileCabinet(Configuration.Target.Query.FileCabinet);
            if (cab != null)
            {
                if (!cab.IsLoaded)
                {
                    // Cabinet details are loaded on demand before any search dialog is requested
                    // from it.
                    await cab.LoadSelfAsync();
                }
                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Loading assigned search dialog [{Configuration.Target.Query.SearchDialog}]");
                var searchdialog = cab.GetSearchDialog(Configuration.Target.Query.SearchDialog);
                if (searchdialog != null)
                {
                    // Progress counter that starts at 2 and is pre-incremented, so the first
                    // report shows 3 of 100 before the real total is known.
                    int i = 2;
                    Progress?.Invoke(new ProgressEventArgs()
                    {
                        Current = ++i,
                        Total = 100,
                        CurrentActionText = "Preparing query...",
                        JobId = Configuration.Id,
                        Sender = Configuration,
                        Title = "Running PDF task"
                    });
                    if (!searchdialog.IsLoaded)
                    {
                        // The dialog must be loaded before a query can run against it.
                        await searchdialog.LoadSelfAsync();
                    }

                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Executing query against dialog [{searchdialog.DisplayName}]");
                    // Only the first block comes from this call; later blocks come from
                    // GetNextAsync on the result object.
                    var results = await searchdialog.GetQueryResultsAsync(expression);

                    var hasmore = false;
                    // More rows exist when the server says so, or when the reported total exceeds
                    // the items in this block. For example, a Count of 250 with 100 items sets
                    // hasmore.
                    if (results.Count.HasMore || results.Count.Count > results.Items.Count)
                    {
                        hasmore = true;
                    }

                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Query returned results [{results.Count.Count.ToString()} - Has more? {hasmore.ToString()}]");
                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Query returned results [{results.Count.Count.ToString()} - Has more? {hasmore.ToString()}]");
                    

                    // With zero matches nothing is processed and Run returns normally.
                    if (results.Count.Count > 0)
                    {
                        #region Implement Site/Row Loop Control
                        // Progress total is the first block's reported count plus the steps
                        // already shown plus one. For example, i = 3 and a Count of 50 give 54,
                        // which leaves one unit spare after the 50th row.
                        var progMax = i + results.Count.Count + 1;
                        int currentTaskCount = 0;
                        int processed = 0;
                        // Ids of up to 20000 documents already started in this Run, guarded by
                        // this lock object. A document that comes back a second time is skipped
                        // rather than written again by a concurrent task.
                        object lastTwentyThousandLock = new object();
                        List<int> lastTwentyThousandDocids = new List<int>();
                        // Holds each row task and its continuation for the current block; the list
                        // is cleared after WhenAll.
                        List<Task> tasks = new List<Task>();
                        errortoken = new CancellationTokenSource().Token;
                        // This second report switches the total from 100 to progMax.
                        Progress?.Invoke(new ProgressEventArgs()
                        {
                            Current = i,
                            Total = progMax,
                            CurrentActionText = "Processing results...",
                            JobId = Configuration.Id,
                            Sender = Configuration,
                            Title = "Running PDF task"
                        });
                        #region Outer Function - Loop/Cancel/Thread Test - Attempt Next Result Block
                        // Log ids take the form "block-row". iterid counts blocks and iterresultid
                        // counts rows across all blocks, so the 137th row overall, seen in block
                        // 2, shows "2-137". The lambda reads the counters when it is called, not
                        // when it is created.
                        int iterid = 0;
                        int iterresultid = 0;
                        Func<string> idgen = () => $"{iterid}-{iterresultid}";
                        do
                        {
                            // Checked before each block. Breaking here ends the whole do-while
                            // without fetching more blocks.
                            if (externaltoken.IsCancellationRequested || internaltoken.IsCancellationRequested || errortoken.IsCancellationRequested)
                            {
                                break;
                            }
                            iterid++;
                            foreach (var r in results.Items)
                            {
                                iterresultid++;
                                // Each row advances i before its task starts, so progress counts
                                // rows started, not rows finished.
                                Progress?.Invoke(new ProgressEventArgs()
                                {
                                    Current = ++i,
                                    Total = progMax,
                                    CurrentActionText = "Processing next row",
                                    JobId = Configuration.Id,
                                    Sender = Configuration,
                                    Title = "Running PDF task"
                                });
                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{idgen()}], ACTION, Processing next row [{r.Id.ToString()}]");
                                // Stops starting new rows. The code after the foreach still awaits
                                // the rows already started and may fetch one more block, after
                                // which the check at the top of the loop breaks out.
                                if (externaltoken.IsCancellationRequested || internaltoken.IsCancellationRequested || errortoken.IsCancellationRequested)
                                {
                                    break;
                                }
                                
                                #region Inner Function - Tests for Cancel/Thread Control/Puase Interval/Processing Each Row in its own Task
                                // Counted before the task starts so the throttle below already
                                // sees it; the continuation decrements it.
                                Interlocked.Increment(ref currentTaskCount);
                                // StartNew with an async lambda returns a task of a task. Unwrap
                                // gives a task that completes only when the lambda's whole async
                                // body has finished, which both WhenAll and the continuation rely
                                // on. The row is passed as the state object, and LongRunning asks
                                // the scheduler for a dedicated thread.
                                var task = Task.Factory.StartNew(
                                    async (document) =>
                                    {
                                        try
                                        {
                                            // The row's log id is a new GUID plus the block-row id
                                            // frozen at task start. idgen by itself would show
                                            // whatever counters the loop has reached by the time
                                            // each message is written.
                                            var taskId = Guid.NewGuid().ToString();
                                            var idgenValue = idgen();
                                            var taskIdGen = new Func<string>(() => $"{taskId}-{idgenValue}");

                                            // Loads the document before its Id and fields are used
                                            // below.
                                            if (!(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).IsLoaded)
                                            {
                                                await(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).LoadSelfAsync();
                                            }
                                            //Thread exclusive check... avoid race condition on document writes (same document for multiple output types result in file write conflicts)
                                            lock (lastTwentyThousandLock)
                                            {
                                                // Linear search of up to 20000 ids. A hit throws
                                                // DocumentRecentlyProcessedException, which the
                                                // outermost catch turns into a skip entry in the
                                                // log.
                                                if (lastTwentyThousandDocids.Any(did => did == (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id))
                                                {
                                                    throw new DocumentRecentlyProcessedException($"The document with id {(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id} has been processed recently within this same task.");
                                                }
                                                // Keeps the list at 20000 entries or fewer. Once it
                                                // holds 20000 ids, the oldest is dropped before the
                                                // new one is added.
                                                if (lastTwentyThousandDocids.Count>19999)
                                                {
                                                    lastTwentyThousandDocids.RemoveAt(0);
                                                }
                                                lastTwentyThousandDocids.Add((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id);
                                            }

                                            // A row getting this far means the block fetch worked,
                                            // so the failure count starts over.
                                            resultblockfailures = 0;
                                            TraceLogger.Information($"Processing task internal for row");
                                            if (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument == null)
                                            {
                                                return;
                                            }
                                            // Database-only records have no file to export, so
                                            // they are logged, reported and skipped. Returning
                                            // here also skips the source update.
                                            if ((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).IsDbRecord)
                                            {
                                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], OUTPUT, DbRecord skipping docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id.ToString()}]");
                                                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - DbRecord skipping docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id.ToString()}]");
                                                // Reports the current value of i, which the loop may
                                                // already have moved past this row.
                                                Progress?.Invoke(new ProgressEventArgs()
                                                {
                                                    Current = i,
                                                    Total = progMax,
                                                    CurrentActionText = "Skipping DbRecord...",
                                                    JobId = Configuration.Id,
                                                    Sender = Configuration,
                                                    Title = "Running PDF task"
                                                });
                                                return;
                                            }

                                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Task processing docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id.ToString()}]");
                                            TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt zz")} - Processing docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id.ToString()}]");
                                            // When the configured target is not a
                                            // FileFolderTarget, Init left target null, and the row
                                            // ends here without downloading.
                                            if (target == null)
                                            {
                                                return;
                                            }

                                            // Declared outside the try so the zero-byte cleanup
                                            // after the catch handlers can see the last paths
                                            // resolved.
                                            FileInfo destination = null;
                                            FileInfo indexdestination = null;
                                            try
                                            {
                                                #region Folder Target
                                                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Folder target processing docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");

                                                // The next line takes the lock built by
                                                // Create20SecondLock before downloading. The success
                                                // path releases it with CreateLockRelease, and so
                                                // does every catch handler except the LockException
                                                // one.
                                                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyyy hh:mmtt zz")} - Getting document lock for document id {(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}");
                                                (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).LockDocument((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Create20SecondLock());

                                                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Getting file downloads for docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");
                                                // Returns one download for the whole document, or
                                                // one per section when splitting. An empty list
                                                // skips the loop below, so the row goes straight on
                                                // to the success update.
                                                var downloads = await GetFileDownloads(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument, taskIdGen);
                                                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - File downloads acquired for docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");

                                                // fileidx + 1 is the 1-based number handed to
                                                // CreateUniqueFileName and AddDocNumber for the
                                                // section suffix.
                                                for (var fileidx=0; fileidx<downloads.Count; fileidx++)
                                                {
                                                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Processing download result [{fileidx}] for docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");
                                                    var download = downloads[fileidx];

                                                    // The output folder is resolved per download from
                                                    // the document and the configured DestinationFolder.
                                                    var DestinationFolder = target.GetOutPutDirectory(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument, target.DestinationFolder);

                                                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Validating directory [{DestinationFolder}] for [{Configuration.Name}]");
                                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Validating directory [{DestinationFolder}] for [{Configuration.Name}]");

                                                    var directory = new DirectoryInfo(DestinationFolder);
                                                    if (!directory.Exists)
                                                    {
                                                        try
                                                        {
                                                            // A failure to create the folder is logged but not
                                                            // rethrown. Whether the row fails is decided later
                                                            // by the write into that folder.
                                                            directory.Create();
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Exeption while validating directory {(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] with directory [{DestinationFolder}] for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}");
                                                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Exeption while validating directory {(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] with directory [{DestinationFolder}] for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}");
                                                        }
                                                    }

                                                    // The extension is taken from the download result's
                                                    // file name, not from the target settings.
                                                    var outputextension = download.GetFileExtensionFromFileName();
                                                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Output extension [{outputextension}] for docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");
                                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Output extension [{outputextension}] for docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");
                                                    // Stays empty when index files are disabled; the
                                                    // index path is then left null below.
                                                    string outputindexextension = string.Empty;
                                                    if (target?.OutPutIndexFile?.Enabled??false)
                                                    {
                                                        outputindexextension = target.OutPutIndexFile.FileExtension;
                                                        TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Output index extension [{outputindexextension}] for docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");
                                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Output index extension [{outputindexextension}] for docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");
                                                    }

                                                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Acquiring lock on file names for docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");
                                                    // WaitAndAquireLock hands the callback an
                                                    // acquireLock function; the callback picks a name,
                                                    // tries to reserve its paths, and returns the result
                                                    // here. The reservation covers the gap between
                                                    // CreateUniqueFileName finding a free name and
                                                    // SaveDocToFile creating the file. During that gap
                                                    // another row could otherwise pick the same name.
                                                    var result = ActiveFileNameLockingService.WaitAndAquireLock((acquireLock) =>
                                                    {
                                                        // Allows up to 5 attempts. With overwrite protection
                                                        // on, each failed reservation is logged and followed
                                                        // by a 5 second wait, so a collision that persists
                                                        // costs 25 seconds before the last failing result is
                                                        // returned.
                                                        var attempts = 0;
                                                        AquireLockResult lockResult = null;
                                                        do
                                                        {
                                                            #region Current Idx File
                                                            // A new name is computed on each attempt because
                                                            // files written in the meantime change which suffix
                                                            // is free. Only the base name comes back; section
                                                            // and page suffixes and the PGP extension are added
                                                            // later.
                                                            var destination_name_seed = CreateUniqueFileName(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument, DestinationFolder, fileidx + 1, outputextension, outputindexextension);
                                                            destination = new FileInfo($@"{DestinationFolder}\" + $"{destination_name_seed}" + $".{outputextension}");
                                                            indexdestination = null;
                                                            if (target?.OutPutIndexFile?.Enabled ?? false)
                                                            {
                                                                indexdestination = new FileInfo($@"{DestinationFolder}\" + $"{destination_name_seed}" + $".{outputindexextension}");
                                                            }
                                                            #endregion
                                                            // Paths are lowercased so names that differ only by
                                                            // letter case share one lock key. The null index
                                                            // path is filtered out when index files are off.
                                                            lockResult = acquireLock(new[] { destination.FullName.ToLower(), indexdestination?.FullName.ToLower() }.Where(m => !string.IsNullOrWhiteSpace(m))?.ToArray());
                                                            // With overwrite protection off, the first result is
                                                            // returned whether or not the reservation succeeded.
                                                            // A failed reservation then makes the row fail
                                                            // below.
                                                            if (lockResult.Success||!(target.FileName?.EnableOverwriteProtection ?? false))
                                                            {
                                                                //destination name resolved - exit
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                //attempt again to resolve destination name
                                                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], OUTPUT, COLLISION - Attempt file name resolution docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id.ToString()}] for [{Configuration.Name}] ... File name collision [{string.Join(",", new[] { destination.FullName, indexdestination?.FullName })}]");
                                                                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Attempt file name resolution docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id.ToString()}] for [{Configuration.Name}] ... File name collision [{string.Join(",", new[] { destination.FullName, indexdestination?.FullName })}]");
                                                                // A blocking wait, because the callback is
                                                                // synchronous; it holds the row's thread for 5
                                                                // seconds.
                                                                Task.Delay(TimeSpan.FromSeconds(5)).GetAwaiter().GetResult();
                                                            }
                                                            attempts++;
                                                        }
                                                        while (attempts < 5);
                                                        return lockResult;
                                                    });
                                                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Lock acquired on file names for docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}] with status result [{result.Success}] and message [{result.Message}]");

                                                    // Only a successful reservation leads to writing.
                                                    if (result.Success)
                                                    {
                                                        // This condition matches the one GetFileDownloads
                                                        // uses to download per section. When it holds,
                                                        // AddDocNumber puts the section number on both
                                                        // paths; otherwise the resolved paths are used as
                                                        // they are.
                                                        if (target.SplitClippedToDocs && (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Sections.Count > 1)
                                                        {
                                                            SaveDocToFile(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument, download, destination.AddDocNumber(fileidx + 1), indexdestination?.AddDocNumber(fileidx + 1), taskIdGen);
                                                        }
                                                        else
                                                        {
                                                            SaveDocToFile(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument, download, destination, indexdestination, taskIdGen);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], OUTPUT, Skipping docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id.ToString()}] for [{Configuration.Name}] ... File name collision [{string.Join(",", new[] { destination?.FullName, indexdestination?.FullName })}]");
                                                        TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Skipping docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id.ToString()}] for [{Configuration.Name}] ... File name collision [{string.Join(",", new[] { destination?.FullName, indexdestination?.FullName })}]");
                                                        Progress?.Invoke(new ProgressEventArgs()
                                                        {
                                                            Current = i,
                                                            Total = progMax,
                                                            CurrentActionText = "Skipping file... name collision",
                                                            JobId = Configuration.Id,
                                                            Sender = Configuration,
                                                            Title = "Running PDF task"
                                                        });
                                                        // Throwing sends the row to the general catch, which
                                                        // releases the document lock and applies the failure
                                                        // value if one is configured.
                                                        throw new Exception(result.Message);
                                                    }
                                                    // Released after each file, so the next download of
                                                    // the same document reserves its own names.
                                                    ActiveFileNameLockingService.ReleaseLock(result);
                                                }

                                                #region Source Update OnSuccess

                                                // The success value is written only when a source
                                                // update is configured, has a field, and its mode is
                                                // OnSuccess or OnSuccessOrFailure.
                                                if (Configuration?.Target?.SourceUpdate != null && Configuration.Target.SourceUpdate.Mode != UpdateMode.Never && Configuration.Target.SourceUpdate.Field != null && (Configuration.Target.SourceUpdate.Mode == UpdateMode.OnSuccess || Configuration.Target.SourceUpdate.Mode == UpdateMode.OnSuccessOrFailure))
                                                {
                                                    // The field is found by DbName among the loaded
                                                    // document's fields, and only that one field is sent
                                                    // in the update.
                                                    var successField = (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Fields.FirstOrDefault(m => m.DbName == Configuration.Target.SourceUpdate.Field.DbName);
                                                    successField.Value = Configuration.Target.SourceUpdate.SuccessValue;
                                                    await (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).UpdateIndexFieldsAsync(new List<PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata.IIndexField>() { successField });
                                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Updated [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] index data with success value [{Configuration.Target.SourceUpdate.SuccessValue}] for [{Configuration.Name}]");
                                                }
                                                #endregion
                                                (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).LockDocument((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).CreateLockRelease());

                                                // Deletion comes after the files are written, the
                                                // success value is stored and the lock is released.
                                                // An exception earlier in the row skips it.
                                                if (target.DeleteAfterExport)
                                                {
                                                    TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Folder target deleting docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");
                                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Folder target deleting docid [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] for [{Configuration.Name}]");
                                                    await (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).DeleteSelfAsync();
                                                }
                                                #endregion
                                            }

                                            #region Set Catch Handlers
                                            catch (PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.LockException ex)
                                            {
                                                // Lock conflicts are only logged. There is no lock
                                                // release and no failure value, and the row ends
                                                // here.
                                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], OUTPUT, {ex.Message}");
                                                TraceLogger.Debug(ex.Message);
                                            }
                                            catch (OperationCanceledException ex)
                                            {
                                                // Releases the lock before rethrowing. The rethrown
                                                // exception skips the zero-byte cleanup, and the
                                                // outermost catch logs it as an ERROR line, so the
                                                // task itself still completes.
                                                try
                                                {//release any document lock we hold...
                                                    (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).LockDocument((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).CreateLockRelease());
                                                }
                                                catch { }
                                                TraceLogger.Debug(ex.Message);
                                                throw ex;
                                            }
                                            catch (OutOfMemoryException ex)
                                            {
                                                try
                                                {
                                                    (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).LockDocument((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).CreateLockRelease());
                                                }
                                                catch { }
                                                // Forces a garbage collection after an out-of-memory
                                                // failure before moving on to the failure update.
                                                System.GC.Collect();
                                                TraceLogger.Error(ex);

                                                #region Source Update OnFailure

                                                // The failure value uses the same configuration test
                                                // as the success value, but for OnFailure or
                                                // OnSuccessOrFailure. An error here is logged and
                                                // swallowed so the cleanup below still runs.
                                                try
                                                {
                                                    if ((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument) != null && Configuration?.Target?.SourceUpdate != null && Configuration.Target.SourceUpdate.Mode != UpdateMode.Never && Configuration.Target.SourceUpdate.Field != null && (Configuration.Target.SourceUpdate.Mode == UpdateMode.OnFailure || Configuration.Target.SourceUpdate.Mode == UpdateMode.OnSuccessOrFailure))
                                                    {
                                                        var failureField = (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Fields.FirstOrDefault(m => m.DbName == Configuration.Target.SourceUpdate.Field.DbName);
                                                        failureField.Value = Configuration.Target.SourceUpdate.FailureValue;
                                                        await (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).UpdateIndexFieldsAsync(new List<PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata.IIndexField>() { failureField });
                                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Updated [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] index data with fail value [{Configuration.Target.SourceUpdate.FailureValue}] for [{Configuration.Name}]");
                                                    }
                                                }
                                                catch (Exception fex)
                                                {
                                                    TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Exeption while updating {(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] index data with fail value [{Configuration.Target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{fex.ToString()}");
                                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Exeption while updating [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] index data with fail value [{Configuration.Target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{fex.ToString()}");
                                                }
                                                #endregion
                                            }
                                            catch (PdfEngineException ex)
                                            {
                                                // PDF engine errors are handled like out-of-memory
                                                // ones, but without the forced collection. Like that
                                                // handler, it writes only to TraceLogger and sends
                                                // no Log line for the error itself.
                                                try
                                                {
                                                    (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).LockDocument((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).CreateLockRelease());
                                                }
                                                catch { }
                                                TraceLogger.Error(ex);

                                                #region Source Update OnFailure

                                                try
                                                {
                                                    if ((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument) != null && Configuration?.Target?.SourceUpdate != null && Configuration.Target.SourceUpdate.Mode != UpdateMode.Never && Configuration.Target.SourceUpdate.Field != null && (Configuration.Target.SourceUpdate.Mode == UpdateMode.OnFailure || Configuration.Target.SourceUpdate.Mode == UpdateMode.OnSuccessOrFailure))
                                                    {
                                                        var failureField = (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Fields.FirstOrDefault(m => m.DbName == Configuration.Target.SourceUpdate.Field.DbName);
                                                        failureField.Value = Configuration.Target.SourceUpdate.FailureValue;
                                                        await (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).UpdateIndexFieldsAsync(new List<PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata.IIndexField>() { failureField });
                                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Updated [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] index data with fail value [{Configuration.Target.SourceUpdate.FailureValue}] for [{Configuration.Name}]");
                                                    }
                                                }
                                                catch (Exception fex)
                                                {
                                                    TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Exeption while updating {(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] index data with fail value [{Configuration.Target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{fex.ToString()}");
                                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Exeption while updating [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] index data with fail value [{Configuration.Target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{fex.ToString()}");
                                                }
                                                #endregion
                                            }
                                            catch (Exception ex)
                                            {
                                                // Any other failure, including the name collision
                                                // thrown above, releases the lock, logs to both
                                                // outputs and applies the failure value.
                                                try
                                                {
                                                    (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).LockDocument((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).CreateLockRelease());
                                                }
                                                catch { }

                                                TraceLogger.Error(ex);
                                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Exeption for [{Configuration.Name}]{Environment.NewLine}{ex.ToString()}");


                                                #region Source Update OnFailure
                                                try
                                                {
                                                    if ((document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument) != null && Configuration?.Target?.SourceUpdate != null && Configuration.Target.SourceUpdate.Mode != UpdateMode.Never && Configuration.Target.SourceUpdate.Field != null && (Configuration.Target.SourceUpdate.Mode == UpdateMode.OnFailure || Configuration.Target.SourceUpdate.Mode == UpdateMode.OnSuccessOrFailure))
                                                    {
                                                        var failureField = (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Fields.FirstOrDefault(m => m.DbName == Configuration.Target.SourceUpdate.Field.DbName);
                                                        failureField.Value = Configuration.Target.SourceUpdate.FailureValue;
                                                        await (document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).UpdateIndexFieldsAsync(new List<PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata.IIndexField>() { failureField});
                                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Updated [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] index data with fail value [{Configuration.Target.SourceUpdate.FailureValue}] for [{Configuration.Name}]");
                                                    }                                  
                                                }
                                                catch (Exception fex)
                                                {
                                                    TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Exeption while updating {(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] index data with fail value [{Configuration.Target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{fex.ToString()}");
                                                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], ACTION, Exeption while updating [{(document as PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument).Id}] index data with fail value [{Configuration.Target.SourceUpdate.FailureValue}] for [{Configuration.Name}]{Environment.NewLine}{fex.ToString()}");
                                                }
                                                #endregion
                                            }
                                            #endregion

                                            // Removes an empty file left at the last resolved
                                            // path, for example when a write failed after the file
                                            // was created. Refresh is needed because FileInfo
                                            // caches Exists and Length from when it was built.
                                            if (destination != null)
                                            {
                                                destination.Refresh();
                                                if (destination.Exists)
                                                {
                                                    if (destination.Length < 1)
                                                    {
                                                        destination.Delete();
                                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], OUTPUT, Zero byte file...purging at: {destination.FullName}");
                                                    }
                                                }
                                            }
                                            // The same cleanup for the last resolved index path.
                                            if (indexdestination != null)
                                            {
                                                indexdestination.Refresh();
                                                if (indexdestination.Exists)
                                                {
                                                    if (indexdestination.Length < 1)
                                                    {
                                                        indexdestination.Delete();
                                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], OUTPUT, Zero byte index file...purging at: {indexdestination.FullName}");
                                                    }
                                                }
                                            }
                                        }
                                        catch (DocumentRecentlyProcessedException ex)
                                        {
                                            // Duplicate rows end here. The log uses idgen and the
                                            // loop variable r, both read at the moment the message
                                            // is written.
                                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{idgen()}], OUTPUT, Skipping docid [{r.Id.ToString()}] for [{Configuration.Name}] ... Document recently processed [{ex.Message}]");
                                            TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Skipping docid [{r.Id.ToString()}] for [{Configuration.Name}] ... Document recently processed [{ex.Message}]");
                                        }
                                        catch (Exception ex)
                                        {
                                            // Catches everything else, including rethrown
                                            // cancellations, so the row body itself does not
                                            // fault.
                                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{idgen()}], ERROR, {ex.Message}");
                                            TraceLogger.Error(ex);
                                        }
                                    },
                                    r,
                                    TaskCreationOptions.LongRunning).Unwrap();
                                tasks.Add(task);
                                // The continuation runs however the row ended and lowers the
                                // running count. Adding it to tasks makes WhenAll wait for that
                                // decrement too.
                                tasks.Add(task.ContinueWith((t) =>
                                         {
                                             Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{idgen()}], ACTION, Task completion status for current row [{r.Id.ToString()} - {t.Status.ToString()}]");
                                             TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Task completion status for current row [{r.Id.ToString()} - {t.Status.ToString()}]");
                                             Interlocked.Decrement(ref currentTaskCount);
                                         }));
                                #region Thread Control Per System Processor Count
                                // Throttle: polls every 100 ms until no more than ProcessorCount
                                // row tasks are running, using 2 if the count is reported as zero.
                                // On 8 processors, for example, the ninth started row blocks the
                                // loop until one finishes. Every row waits at least one poll.
                                int currentCount, maxConcurrent;
                                do
                                {
                                    System.Threading.Thread.Sleep(100);
                                    currentCount = currentTaskCount;
                                    maxConcurrent = Environment.ProcessorCount > 0 ? Environment.ProcessorCount : 2;
                                } while (currentCount > (maxConcurrent));
                                #endregion
                                //pause between rows
                                for (int waiter = 0; waiter < conn.PauseApiIterateRows; waiter++)
                                {
                                    // Extra pause between rows of PauseApiIterateRows steps of 10
                                    // ms each, so a value of 50 gives half a second.
                                    System.Threading.Thread.Sleep(10);
                                }
                                #endregion

                                // Counts rows started across all blocks, including skipped ones;
                                // it is compared with the reported total below.
                                processed++;
                            }
                            //wait until all records are processed
                            try
                            {

                                // Waits for every row task and continuation of this block before
                                // the next block is requested, so blocks never overlap.
                                await Task.WhenAll(tasks.ToArray());
                            }
                            catch (AggregateException ex)
                            {
                                // A base exception other than a cancellation is rethrown and ends
                                // Run. Cancellations are swallowed, and the loop moves on to its
                                // cancellation check.
                                var baseExcept = ex.GetBaseException();
                                if (baseExcept.GetType() != typeof(OperationCanceledException))
                                {
                                    throw baseExcept;
                                }
                            }
                            catch (OperationCanceledException)
                            {

                            }

                            // Cleared so the next block waits only on its own tasks.
                            tasks.Clear();

                            #region Get Next Result Block of Results
                            // Another block is requested when the current result says HasMore, or
                            // when its reported total exceeds the rows started so far, for example
                            // a total of 250 after 200 rows.
                            if (results.Count.HasMore || results.Count.Count > processed)
                            {
                                hasmore = true;
                                #region Get Another Block of Results - Loop Getter For DocuWare WebService Fail Tolerance
                                while (true)
                                {
                                    try
                                    {
                                        #region Query Next Block
                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{idgen()}], ACTION, Attempting to get next result block");
                                        TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Attempting to get next result block");
                                        // Replaces results, so the next pass of the do-while
                                        // iterates over the new block's items.
                                        results = await results.GetNextAsync();

                                        #endregion
                                        break;//worked...break
                                    }
                                    catch (PrisaTor.DocuWare.Api.ApiException ex)
                                    {//Attempt to catch glitch...give it a few seconds and look for more records...
                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{idgen()}], ERROR, {ex.Message}");
                                        TraceLogger.Error(ex);
                                        // On the sixth failure, that is more than 5, Run aborts
                                        // with an exception; earlier failures wait and retry.
                                        resultblockfailures++;
                                        if (resultblockfailures > 5)
                                        {
                                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{idgen()}], ERROR, Result block failures exceeded 5, aborting task");
                                            TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ERROR, Result block failures exceeded 5, aborting task");
                                            throw new Exception("Result block failures exceeded 5, aborting task");
                                        }
                                        // Waits up to 15 seconds (150 × 100 ms) before retrying
                                        // and checks for cancellation every 100 ms. Cancellation
                                        // shortens the wait, but the fetch is still retried.
                                        for (int waiter = 0; waiter < 150; waiter++)
                                        {
                                            if (externaltoken.IsCancellationRequested || internaltoken.IsCancellationRequested || errortoken.IsCancellationRequested)
                                            {
                                                break;
                                            }
                                            System.Threading.Thread.Sleep(100);
                                        }
                                        continue;//retry gets
                                    }
                                    catch (Exception ex)
                                    {
                                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{idgen()}], ERROR, {ex.Message}");
                                        TraceLogger.Error(ex);

                                        // Errors other than ApiException are not retried and end
                                        // Run.
                                        throw ex;
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                // Ends the do-while after this block.
                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{idgen()}], ACTION, Result object says no more items");
                                TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Result object says no more items");
                                hasmore = false;
                            }
                            #endregion
                            //looks for next block of data forever until HasMore false...
                        } while (hasmore);
                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{idgen()}], ACTION, Done iterating result block");
                        TraceLogger.Debug($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, ACTION, Done iterating result block");
                        #endregion
                        #endregion
                    }
                }
                else
                {
                    // Raised when no search dialog matches the configured name.
                    throw new Exception("Search dialog could not be acquired");
                }
                

                

            }
            else
            {
                // Raised when no file cabinet matches the configured name.
                throw new Exception("File cabinet could not be acquired");
            }
        }
        /// <summary>
        /// Downloads the document's content as a list of results: one for the whole document, or
        /// one per section when SplitClippedToDocs is set and there is more than one section. A
        /// missing or empty download throws. Password-protected sections are retried as direct
        /// native downloads and skipped if that also fails. A protected whole document still throws
        /// after logging.
        /// </summary>
        async Task<List<PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownloadResult>> GetFileDownloads(PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument doc, Func<string> taskIdGen)
        {
            var results = new List<PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownloadResult>();

            // The normal request is converted to PDF when ConvertToPDF is set and kept native
            // otherwise; KeepAnnotations follows ExportWithAnnotations.
            var request = new PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownload()
            {
                AutoPrint = false,
                DirectDownload = false,
                KeepAnnotations = target.ExportWithAnnotations,
                Layers = null,
                TargetFileType = target.ConvertToPDF ? PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownLoadType.PDF : PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownLoadType.Native
            };

            // Cancellation is checked before the first download and after each successful one, so
            // a cancelled run stops between sections rather than mid-download.
            externaltoken.ThrowIfCancellationRequested();
            internaltoken.ThrowIfCancellationRequested();
            errortoken.ThrowIfCancellationRequested();

            // This condition matches the ones in Run and CreateUniqueFileName, so section numbers
            // go into the names exactly when sections are downloaded separately.
            if (target.SplitClippedToDocs && doc.Sections.Count>1)
            {
                for(var sectionidx=0; sectionidx<doc.Sections.Count; sectionidx++)
                {
                    try
                    {
                        var download = await doc.GetSectionDownload(request, sectionidx);
                        // A null result, or one without content, counts as a failure and enters
                        // the catch below.
                        if (download == null || !download.HasContent)
                        {
                            throw new Exception("File content download failed!");
                        }
                        results.Add(download);
                        externaltoken.ThrowIfCancellationRequested();
                        internaltoken.ThrowIfCancellationRequested();
                        errortoken.ThrowIfCancellationRequested();
                    }
                    catch (Exception ex)
                    {
                        // Recognizes the password-protected-section error by its message text. Any
                        // other error is rethrown and fails the whole row.
                        if (ex.Message.Contains("403 Forbidden (Imaging operation has failed due to password protected section") || ex.Message.Contains("422 Unprocessable Entity (Imaging operation has failed due to password protected section content.)") || ex.Message.Contains("Imaging operation has failed due to password protected section content"))
                        {
                            TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Section failed due to protected section 403 Forbidden error [{$"DOCID: {doc.Id} SECTION INDEX: {sectionidx}"}]");
                            TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - [{ex.Message}]");
                            TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Continuing attempt for rest of document [{$"DOCID: {doc.Id} SECTION INDEX: {sectionidx}"}]");

                            if (Log != null)
                            {
                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}] - Section failed due to protected section 403 Forbidden error [{$"DOCID: {doc.Id} SECTION INDEX: {sectionidx}"}]");
                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}] - [{ex.Message}]");
                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}] - Continuing attempt for rest of document [{$"DOCID: {doc.Id} SECTION INDEX: {sectionidx}"}]");
                            }


                            try
                            {
                                // The fallback keeps the section in its stored format and drops
                                // annotations. SaveDocToFile then chooses its handling from this
                                // download's own content type.
                                var request1 = new PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownload()
                                {
                                    AutoPrint = false,
                                    DirectDownload =true,//This avoids the imaging engine...errors occur...just access files as they are native
                                    KeepAnnotations = false,
                                    Layers = null,
                                    TargetFileType = PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownLoadType.Native

                                };
                                var download = await doc.GetSectionDownload(request1, sectionidx);
                                if (download == null || !download.HasContent)
                                {
                                    throw new Exception("File content download failed!");
                                }
                                results.Add(download);
                                externaltoken.ThrowIfCancellationRequested();
                                internaltoken.ThrowIfCancellationRequested();
                                errortoken.ThrowIfCancellationRequested();
                            }
                            catch(Exception ex1)
                            {
                                // A section that fails both ways is logged and left out, so the
                                // list can hold fewer entries than the document has sections.
                                Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}] - Continuing attempt for rest of document [{$"{ex1.Message} - DOCID: {doc.Id} SECTION INDEX: {sectionidx}"}]");
                                continue;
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
                try
                {
                    // Whole-document path, used when not splitting or when the document has a
                    // single section.
                    var download = await doc.GetFileDownload(request);
                    if (download == null || !download.HasContent)
                    {
                        throw new Exception("File content download failed!");
                    }
                    results.Add(download);
                    externaltoken.ThrowIfCancellationRequested();
                    internaltoken.ThrowIfCancellationRequested();
                    errortoken.ThrowIfCancellationRequested();
                }
                catch (Exception ex)
                {
                    // Protected-content failures get extra log lines here, but unlike the section
                    // path there is no fallback; the exception is always rethrown.
                    if (ex.Message.Contains("403 Forbidden (Imaging operation has failed due to password protected section") || ex.Message.Contains("422 Unprocessable Entity (Imaging operation has failed due to password protected section content.)") || ex.Message.Contains("Imaging operation has failed due to password protected section content"))
                    {
                        TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - Document failed due to protected section 403 Forbidden error [{$"DOCID: {doc.Id} "}]");
                        TraceLogger.Error($"{DateTime.Now.ToString("MM/dd/yyy hh:mmtt zz")} - [{ex.Message}]");

                        if (Log != null)
                        {
                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}] - Document failed due to protected section 403 Forbidden error [{$"DOCID: {doc.Id} "}]");
                            Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}] - [{ex.Message}]");
                        }
                    }
                    throw ex;
                }

            }

            return results;
        }
        /// <summary>
        /// Returns a base file name, with no folder, suffix or extension, that does not yet exist
        /// in DestinationFolder. It checks the output file and, when enabled, the index file, each
        /// with its section, page and PGP decorations. With overwrite protection off, an existing
        /// name is returned unchanged.
        /// </summary>
        string CreateUniqueFileName(PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument doc, string DestinationFolder, int sectionnum, string outputextension, string outputindexextension)
        {
            // The default name is the document id padded to 8 digits with zeros, so id 1234 gives
            // 00001234; longer ids are kept whole.
            string filename = doc.Id.ToString().PadLeft(8, char.Parse("0"));
            try
            {
                if (target.FileName != null && target.FileName.EnableCustomFileName)
                {
                    // If the custom name generator throws, the error is logged and the padded id
                    // is kept.
                    filename = target.FileName.GenerateFileName(doc.Fields, filename);
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }

            #region Output File Name Validation
            var appendNumber = 0;

            // With PGP on, the files that finally exist carry PGPExtension, so that decorated name
            // is the one tested.
            var extensiondecoration = target.EncryptWithPGP ? target.PGPExtension : "";

            // These suffixes are used only for the existence test: _doc{n} when sections are split
            // and _pg1 when pages are split. For example, 00001234_doc2_pg1 comes before the
            // extension.
            string section = $"{(target.SplitClippedToDocs && doc.Sections.Count > 1 ? $"_doc{sectionnum}" : "")}";
            string pages = $"{(target.SplitPDFToPages ? $"_pg1" : "")}";

            FileInfo destination = new FileInfo($@"{DestinationFolder}\" + $"{filename}{section}{pages}" + $".{outputextension}" + extensiondecoration);
            destination.Refresh();
            FileInfo indexdestination = null;
            if (target?.OutPutIndexFile?.Enabled??false)
            {
                indexdestination = new FileInfo($@"{DestinationFolder}\" + $"{filename}{section}{pages}" + $".{outputindexextension}" + extensiondecoration);
                indexdestination.Refresh();
            }
            // A clash on either the output file or, when enabled, the index file counts as taken.
            if (destination.Exists|| ((target?.OutPutIndexFile?.Enabled ?? false) && (indexdestination?.Exists??false)))
            {
                //File already exists...apply resolution...
                while (true)
                {
                    // Without overwrite protection the existing name is reused, and SaveDocToFile
                    // does not refuse the existing file.
                    if (!(target.FileName?.EnableOverwriteProtection ?? false))
                    {
                        break;
                    }

                    #region Build Appended File Name Candidate
                    //Add hyphen delimiter for number
                    var newname = $"{filename}-[{++appendNumber}]";

                    destination = new FileInfo($@"{DestinationFolder}\" + $"{newname}{section}{pages}" + $".{outputextension}" + extensiondecoration);
                    destination.Refresh();
                    indexdestination = null;

                    if (target?.OutPutIndexFile?.Enabled??false)
                    {
                        indexdestination = new FileInfo($@"{DestinationFolder}\" + $"{newname}{section}{pages}" + $".{outputindexextension}" + extensiondecoration);
                        indexdestination.Refresh();

                        // Both the output candidate and the index candidate must be free.
                        if (!destination.Exists&&!indexdestination.Exists)
                        {
                            //Resolved Name
                            filename = newname;
                            break;
                        }
                    }
                    else
                    {
                        #region Use Only Output File Instead of Output and Index File
                        if (!destination.Exists)
                        {
                            //Resolved Name
                            filename = newname;
                            break;
                        }
                        #endregion
                    }
                    #endregion
                    // Checked on each candidate, so a long search can be stopped with
                    // OperationCanceledException.
                    externaltoken.ThrowIfCancellationRequested();
                    internaltoken.ThrowIfCancellationRequested();
                    errortoken.ThrowIfCancellationRequested();
                }
            }
            #endregion
            // Runs inside the WaitAndAquireLock callback in Run, which then tries to reserve the
            // paths built from this name.
            return filename;
        }
        /// <summary>
        /// Writes one download to disk. PDFs go through PdfImageEngine, either whole or one file
        /// per page; other types are written as raw bytes. When enabled, an index file is written
        /// before each output, and each file is PGP-encrypted with its plain copy deleted when
        /// configured. The engine is disposed when the method ends, including on exceptions.
        /// </summary>
        void SaveDocToFile(PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.IDocument doc, PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents.FileDownloadResult result, FileInfo destination, FileInfo indexdestination, Func<string> taskIdGen)
        {

            // Set when a non-split PDF cannot be parsed. The raw bytes are then written unchanged
            // instead of failing the row.
            var pdfLoadFailed = false;
            using (var engine = new LorriTo.Process.Tasks.Pdf.Rendering.PdfEngine.PdfImageEngine())
            {
                if (result.ContentType.Equals("application/pdf", StringComparison.OrdinalIgnoreCase))
                {
                    if (target.SplitPDFToPages)
                    {
                        // Loading for splitting is not guarded, so a PDF that fails to load here
                        // fails the row.
                        engine.LoadPdfFromBufferForSplitting(result.Contents);
                    }
                    else
                    {
                        try
                        {
                            engine.LoadPdfFromBuffer(result.Contents);
                        }
                        catch (Exception)
                        {

                            pdfLoadFailed = true;
                        }
                    }
                }

                // Checked after the possibly slow load and before any file is written.
                externaltoken.ThrowIfCancellationRequested();
                internaltoken.ThrowIfCancellationRequested();
                errortoken.ThrowIfCancellationRequested();

                var pageidx = 0;
                // The do-while runs once without page splitting. With splitting it runs once per
                // page, with pageidx from 1 to GetPageCount(true), so a 3-page PDF gives pages 1,
                // 2 and 3.
                do
                {
                    pageidx++;

                    if (target?.OutPutIndexFile?.Enabled??false)
                    {
                        // Uses a per-page index name from AddPageNumber when splitting pages, and
                        // the resolved index path otherwise.
                        var indexsavedestination = target.SplitPDFToPages ? indexdestination.AddPageNumber(pageidx) : indexdestination;
                        // With overwrite protection on, writing to an existing file is refused:
                        // the name lock and the unique-name step are expected to prevent this, so
                        // a hit indicates a concurrent writer. With it off, the file is replaced.
                        if (indexsavedestination.Exists && (target.FileName?.EnableOverwriteProtection ?? false))
                        {
                            //consistency check - no race condition or colliison allowed
                            throw new Exception($"Index file already exists for docid {doc.Id}. File name collision (possible race condition): {indexsavedestination.FullName}");
                        }
                        // The index writer receives the main output's base destination, not the
                        // per-page or encrypted name.
                        target.OutPutIndexFile.WriteIndexData(doc, indexsavedestination, destination);

                        //encrypt resulting index file
                        if (target.EncryptWithPGP)
                        {
                            // EncryptFile writes a copy named with PGPExtension appended, using
                            // the configured public key. The unencrypted index file is then
                            // deleted, leaving only the encrypted one.
                            PrisaTor.Security.Pgp.OpenPgp.EncryptFile(indexsavedestination.FullName, indexsavedestination.FullName + target.PGPExtension, target.PublicKeyPath, false, false);
                            indexsavedestination.Delete();
                        }


                        Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")}, OUTPUT, Index file written for {doc.Id.ToString()} at: {indexsavedestination.FullName}");
                    }

                    // Applies the same existence rule as for the index file to the per-page or
                    // resolved output path.
                    var savedestination = target.SplitPDFToPages ? destination.AddPageNumber(pageidx) : destination;
                    if (savedestination.Exists && (target.FileName?.EnableOverwriteProtection ?? false))
                    {
                        //consistency check - no race condition or colliison allowed
                        throw new Exception($"File already exists for docid {doc.Id}. File name collision (possible race condition): {savedestination.FullName}");
                    }
                    if (result.ContentType.Equals("application/pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        if (target.SplitPDFToPages)
                        {
                            // Writes page pageidx to its numbered file; the path is rebuilt with
                            // AddPageNumber exactly as savedestination was.
                            engine.SavePdfPageToFiles(pageidx, destination.AddPageNumber(pageidx).FullName);
                        }
                        else
                        {
                            if (!pdfLoadFailed)
                            {
                                engine.SavePdfToFile(savedestination.FullName);
                            }
                            else
                            {
                                // For an unparseable PDF, the downloaded bytes are written as they
                                // came.
                                using (var fs = savedestination.Create())
                                {

                                    fs.Write(result.Contents, 0, result.Contents.Length);
                                }
                            }
                        }

                    }
                    else
                    {//Doesn't use the engine
                        using (var fs = savedestination.Create())
                        {
                            // Non-PDF content is written as is, ContentLength bytes of Contents.
                            fs.Write(result.Contents, 0, (int)result.ContentLength);
                        }
                    }

                    //encrypt resulting file
                    if (target.EncryptWithPGP)
                    {

                        // Like the index file, the output is encrypted into a copy with
                        // PGPExtension appended and the plain file is deleted.
                        PrisaTor.Security.Pgp.OpenPgp.EncryptFile(savedestination.FullName, savedestination.FullName + target.PGPExtension, target.PublicKeyPath, false, false);
                        savedestination.Delete();
                    }


                    // Logged once per written file. The path shown is the unencrypted name even
                    // when only the encrypted copy remains.
                    Log?.Invoke($"{DateTime.Now.ToString("MM/dd/yyy h:mmtt")} [{taskIdGen()}], OUTPUT, Image file written for {doc.Id.ToString()} at: {savedestination.FullName}");
                }
                while (target.SplitPDFToPages && pageidx < engine.GetPageCount(true));
            }
        }
        #endregion
    }
}
