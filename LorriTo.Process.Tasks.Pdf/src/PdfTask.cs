using PrisaTor.DocuWare.Api;
using PrisaTor.IPC.Tasks;
using PrisaTor.Logging;
using LorriTo.Process.Tasks;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Processors;
using TraceLogger = LorriTo.Process.Tasks.Pdf.Logging.TraceLogger;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LorriTo.Process.Tasks.Pdf
{
    /// <summary xml:lang="en">
    /// A PDF processing and conversion task.
    /// </summary>
    /// <summary xml:lang="es">
    /// Un proceso para la conversión de documentos a PDF.
    /// </summary>
    public class PdfTask : ProcessTask
    {
        #region PrivateFields

        private PrisaTor.Logging.RotatingFileLogger Log;
        #endregion

        #region PublicFields

        public Task RunningTask;

        #endregion

        private CancellationTokenSource internalTokenSource;
        private CancellationToken externaltoken;

        /// <summary>
        /// Creates a new instance of this task and assigns the configuration to use.
        /// </summary>
        /// <param name="e">Task configuration structure.</param>
        public PdfTask(PdfTaskConfiguration e) : base(e)
        {
            int LogPurge = 30;

            try
            {
                if (!int.TryParse(ConfigurationManager.AppSettings["PurgeLogAfterDays"], out LogPurge))
                    LogPurge = 30;
            }
            catch (Exception)
            {
            }

            // The instance Id is new for each object and differs from Configuration.Id, which the
            // log lines use.
            Id = Guid.NewGuid().ToString();
            // There is one source per instance and it is never replaced. After Cancel or Dispose,
            // every later run of this instance starts with a cancelled token.
            internalTokenSource = new CancellationTokenSource();
            this.Configuration = e;

            // One log file per job, named after the job name passed through MakeValidFileName. It
            // rotates daily and rotated files are purged after LogPurge days, under the common
            // application data folder.
            Log = new RotatingFileLogger()
            {
                Settings = new Logsettings()
                {
                    AppendDateTimeStamp = DateTimeMode.None,
                    ApplyLoggingLevel = false,
                    RotationMode = LogRotationMode.Day,
                    AutoPurgeRotated = true,
                    PurgeRotatedAfterXDays = LogPurge,
                    LogMethod = PreferredLogMethod.OptionalParameter,
                    LogName = $"{FileNameCreator.MakeValidFileName(e.Name)}.log",
                    LogBasePath = $@"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\DwAddOns\Process Server\Logs\"
                }
            };
        }

        /// <summary xml:lang="en">
        /// Writes information to the logger.
        /// </summary>
        /// <param name="message">String to pass to the logger.</param>
        private void wlog(string message)
        {
            // Lines arriving after Dispose, including those from the processor's Log event, are
            // dropped.
            if (Log != null && !Log.IsDisposed)
            {
                Log.WriteLine(message);
            }
        }

        /// <summary xml:lang="en">
        /// Executes the task and waits for it to finish.
        /// </summary>
        /// <param name="parameters">Parameters to use for executing this method for the invoking controller.</param>
        public override void ExecuteTask(params object[] parameters)
        {
            // Waits for the whole run to finish, not only for it to start.
            ExecuteTaskAsync(parameters).Wait();
        }

        /// <summary xml:lang="en">
        /// Receives progress information from the PdfProcessor.
        /// </summary>
        public event ProgressEventHandler OnProgress;

        #region PublicProperties

        /// <summary xml:lang="en">
        /// The configuration for the task.
        /// </summary>
        public PdfTaskConfiguration Configuration { get; private set; }

        #endregion

        /// <summary xml:lang="en">
        /// Executes the task. This operation should return immediately and use the CompletedMethod located in ITaskConfiguration.
        /// A parameter object list can be sent for providing connectivity information.
        /// </summary>
        /// <param name="parameters">Parameters to use for executing this method for the invoking controller.</param>
        public override void ExecuteTask(TaskInvokation oncompleted, params object[] parameters)
        {
            // Blocks until the whole run has finished. The body catches its own exceptions and
            // reports them through the callback.
            ExecuteTaskAsync(oncompleted, CancellationToken.None, parameters).GetAwaiter().GetResult();
        }

        /// <summary xml:lang="en">
        /// Executes the task. This operation should return immediately, provide updates through OnProgress and use the OnCompletion event
        /// to communicate the result.
        /// </summary>
        /// <param name="oncompleted">A callback of type task invokation to receive completion events from the task.</param>
        /// <param name="canceltoken">Cancellation token.</param>
        /// <param name="parameters">Parameters to use for executing this method for the invoking controller.</param>
        public override Task ExecuteTaskAsync(TaskInvokation oncompleted, CancellationToken canceltoken, params object[] parameters)
        {
            // The callback is stored per call, so each run replaces the one before. The overloads
            // without a callback set it to null.
            OnCompletion = oncompleted;

            externaltoken = canceltoken;

            try
            {
                // StartNew with an async lambda yields a Task<Task>. Unwrap makes RunningTask
                // finish when the whole body, including Processor.Run, has finished, not at its
                // first await. LongRunning only gives a dedicated thread up to that first await.
                RunningTask = Task.Factory.StartNew(async () =>
                {
                    try
                    {
                        if (Configuration == null)
                        {
                            throw new Exception("Configuration was not properly assigned to executing task.");
                        }

                        // Job log lines are comma-separated: time, level (ACTION or ERROR), text.
                        // The trace logger gets the same events with a time zone offset.
                        wlog($"{DateTime.Now:MM/dd/yyy h:mmtt}, ACTION, ExecuteTaskAsync started [{Configuration.Name} - {Configuration.Id}]");
                        TraceLogger.Information($"{DateTime.Now:MM/dd/yyy hh:mmtt zz} - ExecuteTaskAsync started [{Configuration.Name} - {Configuration.Id}]");

                        // Progress uses a 0 to 100 scale; 2 marks that initialisation has begun.
                        int progress = 2;

                        SendProgress(new ProgressEventArgs()
                        {
                            Current = progress,
                            Total = 100,
                            CurrentActionText = $"Initializing...",
                            JobId = Configuration.Id,
                            Sender = Configuration,
                            Title = "Running PDF task"
                        });

                        List<Connectivity> connections = new List<Connectivity>();

                        if (parameters != null)
                        {
                            foreach (var item in parameters)
                            {
                                // The type match is exact, so a subclass of List<Connectivity> is
                                // ignored. If several lists are passed, the last one wins; with
                                // none, the processor gets an empty list.
                                if (typeof(List<Connectivity>) == item.GetType())
                                {
                                    connections = item as List<Connectivity>;
                                }
                            }
                        }

                        TraceLogger.Debug($"{DateTime.Now:MM/dd/yyy hh:mmtt zz} - Checking for null parameters [{Configuration.Name} - {Configuration.Id}]");


                        if (Configuration != null && Configuration.Target != null && Configuration.Target.Query != null)
                        {
                            TraceLogger.Debug($"{DateTime.Now:MM/dd/yyy hh:mmtt zz} - Assigning query [{Configuration.Name} - {Configuration.Id}]");

                            TraceLogger.Debug($"{DateTime.Now:MM/dd/yyy hh:mmtt zz} - Checking target type [{Configuration.Target.GetType().Name} - {Configuration.Target.TargetDefined}]");

                            // Both tokens go to the processor, so either the caller's token or
                            // Cancel() can stop the run.
                            var Processor = ProcessorFactory.GetProcessor(connections, Configuration, externaltoken, internalTokenSource.Token);
                            Processor.Log += wlog;
                            Processor.Progress += new ProgressDelegate(SendProgress);

                            await Processor.Run();

                            // A handler that throws here falls into the general catch below and is
                            // invoked a second time, with Failure.
                            OnCompletion?.Invoke(new TaskCompletionEventArgs(this, TaskCompletionStatus.Successful));
                        }
                        else
                        {
                            TraceLogger.Debug($"Connection or target or query not properly initialized for executing task.");

                            OnCompletion?.Invoke(new TaskCompletionEventArgs(this, TaskCompletionStatus.Failure));
                        }
                    }
                    catch (OutOfMemoryException e)
                    {
                        GC.Collect();

                        OnCompletion?.Invoke(new TaskCompletionEventArgs(this, TaskCompletionStatus.Failure, e));
                    }
                    catch (OperationCanceledException e)
                    {
                        TraceLogger.Debug($"Operation canceled in ExecuteTaskAsync");

                        OnCompletion?.Invoke(new TaskCompletionEventArgs(this, TaskCompletionStatus.Cancelled, e));
                    }
                    catch (AggregateException e)
                    {
                        // Only the first inner exception decides the status. The type test is
                        // exact, so an inner OperationCanceledException that is not a
                        // TaskCanceledException is reported as Failure.
                        var ex = e.InnerException;

                        if (ex != null)
                        {
                            //Subtask was cancelled successfully.
                            if (ex.GetType() == typeof(TaskCanceledException))
                            {
                                OnCompletion?.Invoke(new TaskCompletionEventArgs(this, TaskCompletionStatus.Cancelled, ex));
                            }
                            else
                            {
                                wlog($"{DateTime.Now:MM/dd/yyy h:mmtt}, ERROR, {e.GetBaseException()?.Message}");

                                TraceLogger.Error(ex);

                                OnCompletion?.Invoke(new TaskCompletionEventArgs(this, TaskCompletionStatus.Failure, ex));
                            }

                            // The reconnect runs after Failure has already been reported, so it
                            // only prepares the source connection for a later run. Only an exact
                            // ApiException matches, not a subclass.
                            if (ex.GetType() == typeof(ApiException))
                            {
                                TraceLogger.Debug($"{DateTime.Now:MM/dd/yyy hh:mmtt zz} - Attempting reconnect for AgentException.");

                                List<Connectivity> connections = null;

                                foreach (var item in parameters)
                                {
                                    if (typeof(List<Connectivity>) == item.GetType())
                                    {
                                        connections = item as List<Connectivity>;
                                        break;
                                    }
                                }

                                Connectivity sourceConnection = null;

                                // The source connection is picked by ConnectionId. File cabinet
                                // targets use their own SourceConnectionId; folder, FTP and URL
                                // targets use the job's ConnectionId.
                                switch (Configuration.Target.TargetDefined)
                                {
                                    case TargetType.Folder:
                                        sourceConnection = connections.FirstOrDefault(m => m.ConnectionId == Configuration.ConnectionId);
                                        break;

                                    case TargetType.FileCabinet:
                                        sourceConnection = connections.FirstOrDefault(m => m.ConnectionId == ((FileCabinetTarget)Configuration.Target).SourceConnectionId);
                                        break;

                                    case TargetType.Ftp:
                                    case TargetType.CreateURL:
                                        sourceConnection = connections.FirstOrDefault(m => m.ConnectionId == Configuration.ConnectionId);
                                        break;
                                }

                                sourceConnection.Connect();

                                TraceLogger.Debug($"{DateTime.Now:MM/dd/yyy hh:mmtt zz} - Reconnect for AgentException finished.");

                                return;
                            }
                        }
                        else
                        {
                            wlog($"{DateTime.Now:MM/dd/yyy h:mmtt}, ERROR, {e.GetBaseException()?.Message}");

                            // With no inner exception, the aggregate itself is reported.
                            ex = e;

                            TraceLogger.Error(ex);

                            OnCompletion?.Invoke(new TaskCompletionEventArgs(this, TaskCompletionStatus.Failure, ex));
                        }
                    }
                    catch (Exception e2)
                    {
                        wlog($"{DateTime.Now:MM/dd/yyy h:mmtt}, ERROR, {e2.Message}");

                        TraceLogger.Error(e2);

                        OnCompletion?.Invoke(new TaskCompletionEventArgs(this, TaskCompletionStatus.Failure, e2));
                    }

                }, TaskCreationOptions.LongRunning).Unwrap();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e3)
            {
                TraceLogger.Error(e3);
            }

            return RunningTask;
        }

        /// <summary xml:lang="en">
        /// Executes the task. This operation should return immediately and use the CompletedMethod located in ITaskConfiguration.
        /// A parameter object list can be sent for providing connectivity information.
        /// </summary>
        /// <param name="parameters">Parameters to use for executing this method for the invoking controller.</param>
        public override Task ExecuteTaskAsync(params object[] parameters)
        {
            // With no callback, the status the body reports goes nowhere; the returned task only
            // shows when the run ended.
            return ExecuteTaskAsync(null, CancellationToken.None, parameters);
        }

        /// <summary xml:lang="en">
        /// Executes the task. This operation should return immediately and use the CompletedMethod located in ITaskConfiguration.
        /// A parameter object list can be sent for providing connectivity information.
        /// </summary>
        /// <param name="parameters">Parameters to use for executing this method for the invoking controller.</param>
        public override Task ExecuteTaskAsync(TaskInvokation oncompleted, params object[] parameters)
        {
            return ExecuteTaskAsync(oncompleted, CancellationToken.None, parameters);
        }

        /// <summary xml:lang="en">
        /// Executes the task. This operation should return immediately and use the CompletedMethod located in ITaskConfiguration.
        /// A parameter object list can be sent for providing connectivity information.
        /// </summary>
        /// <param name="canceltoken">Cancellation token.</param>
        /// <param name="parameters">Parameters to use for executing this method for the invoking controller.</param>
        public override Task ExecuteTaskAsync(CancellationToken canceltoken, params object[] parameters)
        {
            return ExecuteTaskAsync(null, canceltoken, parameters);
        }

        /// <summary xml:lang="en">
        /// Cancels the task and all processes.
        /// </summary>
        public override void Cancel()
        {
            try
            {
                if (internalTokenSource != null)
                {
                    // Only the internal source is cancelled; the caller's token is left to its
                    // owner. Exceptions from registered callbacks come out of Cancel and are
                    // logged here, not rethrown.
                    internalTokenSource.Cancel();
                }
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary xml:lang="en">
        /// Receives progress information from the PdfProcessor and sends it to subscribers.
        /// </summary>
        /// <param name="e">ProgressEventArgs to pass to subscribers.</param>
        private void SendProgress(ProgressEventArgs e)
        {
            try
            {
                // A throwing subscriber is logged so it cannot abort the processor that raised the
                // progress event.
                OnProgress?.Invoke(e);
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Dispose and finalize references.
        /// </summary>
        ~PdfTask()
        {
            // false keeps the finalizer away from the token source and the logger, which may
            // already have been finalized themselves.
            Dispose(false);
        }

        public Boolean IsDisposed { get; private set; }

        /// <summary>
        /// Dispose and finalize references.
        /// </summary>
        /// <param name="disposing">Dispose managed objects.</param>
        protected void Dispose(Boolean disposing)
        {
            // The job is cancelled before the log is closed, so the processor is asked to stop
            // while wlog can still write. Lines after that are dropped by the IsDisposed check in
            // wlog.
            if (disposing)
            {
                if (internalTokenSource != null)
                {
                    internalTokenSource.Cancel();
                }

                if (Log != null)
                {
                    if (!Log.IsDisposed)
                    {
                        Log.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Dispose and finalize references.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
