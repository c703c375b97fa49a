using System;
using System.Diagnostics;

namespace LorriTo.Process.Tasks.Pdf.Logging
{
    /// <summary>
    /// Process-wide trace: ts takes the messages, tsext the full exception text of errors. Each
    /// source's switch sets what is written.
    /// </summary>
    public static class TraceLogger
    {
        public static readonly TraceSource ts = new TraceSource("LorriTo.Process.Tasks.Pdf", SourceLevels.Error);

        public static readonly TraceSource tsext = new TraceSource("LorriTo.Process.Tasks.Pdf.Extended", SourceLevels.Error);

        public static void Debug(string message)
        {
            ts.TraceEvent(TraceEventType.Verbose, 0, message);
        }

        public static void Information(string message)
        {
            ts.TraceEvent(TraceEventType.Information, 0, message);
        }

        public static void Error(string message)
        {
            ts.TraceEvent(TraceEventType.Error, 0, message);
        }

        public static void Error(Exception ex)
        {
            if (ex == null)
                return;
            ts.TraceEvent(TraceEventType.Error, 0, ex.Message);
            tsext.TraceEvent(TraceEventType.Error, 0, ex.ToString());
        }
    }
}
