using System;
using System.Runtime.Serialization;
using LorriTo.Process.Tasks.Pdf.Scheduling;

namespace LorriTo.Process.Tasks.Pdf.Utility
{
    /// <summary>
    /// The time zone a schedule's times are read in, stored by its system id. A new one is the
    /// machine's local zone.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ScheduleTimezone
    {
        public ScheduleTimezone()
        {
            TimeZoneId = TimeZoneInfo.Local.Id;
            TimeZoneDisplay = TimeZoneInfo.Local.DisplayName;
        }

        [DataMember]
        public string TimeZoneId { get; set; }

        [DataMember]
        public string TimeZoneDisplay { get; set; }

        /// <summary>
        /// The zone's abbreviation at the given time, for example "CEST" in summer.
        /// </summary>
        public string GetAbbrevTzName(DateTime time)
        {
            return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId).GetTzAbbreviation(time);
        }
    }
}
