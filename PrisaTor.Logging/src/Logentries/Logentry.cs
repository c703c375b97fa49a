/*
 * Holds one log record with a message, a trace level and its local creation time; the constructors
 * chain to the parameterless one, so each entry is timestamped.
 */
using System;
using System.Diagnostics;

namespace PrisaTor.Logging.Logentries
{
    internal class Logentry
    {
        public Logentry()
        {
            Message = string.Empty;
            Created = DateTime.Now;
        }

        public Logentry(string message) : this()
        {
            Message = message;
        }

        public Logentry(string message, TraceLevel level) : this(message)
        {
            TraceLevel = level;
        }

        public DateTime Created { get; set; }
        /// <summary>
        /// Stays at Off, the enum's default, unless the three-argument constructor sets it.
        /// </summary>
        public TraceLevel TraceLevel { get; set; }

        public string Message { get; set; }
    }
}
