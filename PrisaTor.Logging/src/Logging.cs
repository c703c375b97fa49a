/*
 * Wraps an ILogIntegrationInterface so every message carries a per-instance identifier. It can
 * also log when a scope starts and how long it ran. Its interfaces and serializable enums describe
 * logging sinks, scopes and settings. Constructing a TrackedMethodLogger with auto-tracking logs
 * Initialized, and Dispose then logs Completed with the elapsed seconds. TrackIfError runs caller
 * logic between two debug messages, logs any exception, and rethrows or swallows it depending on
 * failsilently.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace PrisaTor.Logging
{
    public class TrackedMethodLogger : ILogSimpleScope
    {
        ILogIntegrationInterface _logger = null;
        bool _autotrackstartstop = true;
        /// <summary>
        /// Initialized overwrites this value; if it is never called, Completed measures from
        /// construction.
        /// </summary>
        DateTime _initializedAt = DateTime.UtcNow;

        public TrackedMethodLogger(ILogIntegrationInterface logger, bool autotrackstartstop = true, string scopeName = null)
        {
            // "Import" gives "Import -" followed by a new GUID, while a null or whitespace name
            // gives only the GUID, so each instance gets its own identifier.
            this.Identifier = string.IsNullOrWhiteSpace(scopeName) ? Guid.NewGuid().ToString() : $"{scopeName} -{Guid.NewGuid().ToString()}";
            this._logger = logger;
            this._autotrackstartstop = autotrackstartstop;

            if (this._autotrackstartstop)
                this.Initialized();
        }

        public void TryExecute(Action executingFunctionLogic, bool failsilently = false)
            => this.TrackIfError(executingFunctionLogic, failsilently);

        /// <summary>
        /// A null action is logged and thrown whatever failsilently says.
        /// </summary>
        public void TrackIfError(Action executingFunctionLogic, bool failsilently = false)
        {
            this.d($"Starting track if error method");
            if(executingFunctionLogic == null)
            {
                var error = new ArgumentNullException(nameof(executingFunctionLogic));
                this.e(error);
                throw error;
            }

            try
            {
                executingFunctionLogic.Invoke();
                this.d($"Finished execution of function in track if error method");
            }
            catch(Exception ex)
            {
                e(ex);
                // The bare throw keeps the original stack trace; with failsilently set, the
                // exception is only logged.
                if (!failsilently)
                    throw;
            }
        }

        public T TryExecute<T>(Func<T> executingFunctionLogic, bool failsilently = false)
            => this.TrackIfError<T>(executingFunctionLogic, failsilently);

        public T TrackIfError<T>(Func<T> executingFunctionLogic, bool failsilently = false)
        {
            this.d($"Starting track if error method");
            if (executingFunctionLogic == null)
            {
                var error = new ArgumentNullException(nameof(executingFunctionLogic));
                this.e(error);
                throw error;
            }

            try
            {
                var result = executingFunctionLogic.Invoke();
                this.d($"Finished execution of function in track if error method");
                return result;
            }
            catch (Exception ex)
            {
                e(ex);
                if (!failsilently)
                    throw;
            }
            // Reached only when an exception was swallowed, so the caller gets default(T), such as
            // 0 or null, which looks the same as a real result.
            return default(T);
        }

        public void Initialized()
        {
            this._initializedAt = DateTime.UtcNow;
            this._logger?.Information($"[{Identifier}] Initialized at {_initializedAt.ToString()}");
        }
        /// <summary>
        /// Elapsed time runs from _initializedAt, so a scope started at 10:00:00 and disposed at
        /// 10:00:02.5 reports 2.5 seconds.
        /// </summary>
        public void Completed() 
            => this._logger.Information($"[{Identifier}] completed at {_initializedAt.ToString()} for a total processing time of {(DateTime.UtcNow - _initializedAt).TotalSeconds} seconds");
        
        public string Identifier { get; private set; }
        /// <summary>
        /// d, i and e(Exception) are skipped when no logger is set, through the null-conditional
        /// call.
        /// </summary>
        public void d(string details) => this._logger?.Debug($"[{Identifier}] {details}");
        public void i(string details) => this._logger?.Information($"[{Identifier}] {details}");
        public void e(Exception ex) => this._logger?.Error(ex, $"[{this.Identifier}]");

        /// <summary>
        /// Completed is logged only with auto-tracking, so a using block gives a matched start and
        /// stop pair.
        /// </summary>
        public void Dispose()
        {
            if (this._autotrackstartstop)
                this.Completed();
        }
        /// <summary>
        /// Unlike d and i, this member and the three below call _logger directly, so they throw
        /// when it is null.
        /// </summary>
        public void w(string message) => this._logger.Warning($"[{Identifier}] {message}");
        public void e(Exception error, string message) => this._logger.Error(error, $"[{Identifier}] {message}");
        public void WriteEvent(string message, TraceLevel level) => this._logger.WriteEvent($"[{Identifier}] {message}", level);
        /// <summary>
        /// Uses the exception message as the log text, whereas e(Exception) sends only the
        /// bracketed identifier.
        /// </summary>
        public void Error(Exception ex) => this._logger.Error(ex, $"[{Identifier}] {ex.Message}");
    }

    /// <summary>
    /// Sink contract that TrackedMethodLogger forwards to, with WriteEvent and Error inherited from
    /// ILoggingInteraction.
    /// </summary>
    public interface ILogIntegrationInterface : ILoggingInteraction
    {
        Logsettings Settings { get; set; }
        TraceLevel LogLevel { get; set; }

        void Debug(string message);
        void Warning(string message);
        void Information(string message);
        void Error(Exception error, string message);
    }

    public interface ILogScopedInteraction
    {
        ILogSimpleScope BeginScope(string scopeName);
    }

    /// <summary>
    /// Scope contract whose short names stand for debug, warning, information and
    /// error-with-message logging.
    /// </summary>
    public interface ILogSimpleScope : ILoggingInteraction
    {
        void d(string message);
        void w(string message);
        void i(string message);
        void e(Exception error, string message);
    }

    public interface ILoggingInteraction : IDisposable
    {
        void WriteEvent(string message, TraceLevel level);
        void Error(Exception ex);
    }

    /// <summary>
    /// DataContract and EnumMember let these settings enums serialize by name.
    /// </summary>
    [DataContract]
    public enum LogRotationMode
    {
        [EnumMember]
        None, 
        [EnumMember]
        Daily, 
        [EnumMember]
        SizeLimit,
        /// <summary>
        /// Day shares Daily's value, so comparing or casting either gives the same member.
        /// </summary>
        Day = Daily
    }

    [DataContract]
    public enum DateTimeMode
    {
        [EnumMember]
        None, 
        [EnumMember]
        ShortTime, 
        [EnumMember]
        ShortDate, 
        [EnumMember]
        Long, 
        [EnumMember]
        LongTimeZone

    }

    [DataContract]
    public enum PreferredLogMethod
    {
        [EnumMember]
        None, 
        [EnumMember]
        File, 
        [EnumMember]
        EventLog,
        [EnumMember]
        OptionalParameter
    }
}
