using System;
using System.Diagnostics;

namespace PrisaTor.Logging
{
    /// <summary>
    /// Base class of objects that write their own progress and errors to the trace listeners,
    /// each line prefixed with the object's type name.
    /// </summary>
    public class TraceLogger
    {
        protected void Information(string message)
        {
            Trace.TraceInformation($"{GetType().Name}: {message}");
        }

        protected void Error(Exception ex, bool withStackTrace = true, bool withInnerException = true)
        {
            if (ex == null)
                return;
            string text = $"{GetType().Name}: {ex.Message}";
            if (withStackTrace)
                text += Environment.NewLine + ex.StackTrace;
            if (withInnerException && ex.InnerException != null)
                text += Environment.NewLine + ex.InnerException.Message;
            Trace.TraceError(text);
        }
    }
}
