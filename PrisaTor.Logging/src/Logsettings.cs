using System;
using System.Runtime.Serialization;

namespace PrisaTor.Logging
{
    /// <summary>
    /// Where and how a logger writes: the file, its rotation, purge and time stamps.
    /// </summary>
    [Serializable, DataContract]
    public class Logsettings
    {
        [DataMember] public DateTimeMode AppendDateTimeStamp { get; set; }
        [DataMember] public bool ApplyLoggingLevel { get; set; }
        [DataMember] public LogRotationMode RotationMode { get; set; }
        [DataMember] public bool AutoPurgeRotated { get; set; }
        [DataMember] public int PurgeRotatedAfterXDays { get; set; }
        /// <summary>
        /// None writes nothing; File and OptionalParameter write to LogBasePath + LogName.
        /// </summary>
        [DataMember] public PreferredLogMethod LogMethod { get; set; }
        [DataMember] public string LogName { get; set; }
        [DataMember] public string LogBasePath { get; set; }
    }
}
