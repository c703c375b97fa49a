using System;
using System.Runtime.Serialization;

namespace LorriTo.Process.Tasks.Pdf.Scheduling
{
    /// <summary>
    /// Runs every Interval minutes counted from StartTime. The default interval is 15.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MinutelySchedule : Schedule
    {
        public MinutelySchedule()
        {
            Interval = 15;
        }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDataMember]
        public override Recurrent SchedulesRecurrentType
        {
            get { return Recurrent.Minutely; }
            internal set { }
        }

        [DataMember]
        public override bool IsRecurring { get; set; }

        [DataMember]
        public int Interval { get; set; }

        public override DateTime GetNextRunTime()
        {
            return NextRunAfter(0);
        }

        /// <summary>
        /// The first StartTime + k * Interval minutes not before the current minute. Example:
        /// start 08:00, Interval 15, now 08:20: 08:30.
        /// </summary>
        protected override DateTime NextRunAfter(int padminutes)
        {
            return NextPolledRun(padminutes, (current, checktime) =>
            {
                if (current <= checktime)
                    return checktime;
                long steps = (long)Math.Ceiling((current - checktime).TotalMinutes / Interval);
                return checktime.AddMinutes(steps * Interval);
            });
        }
    }
}
