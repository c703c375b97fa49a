using System;
using System.Runtime.Serialization;

namespace LorriTo.Process.Tasks.Pdf.Scheduling
{
    /// <summary>
    /// Runs once a month on StartTime's day of month, or on the month's last day when it is
    /// shorter.
    /// </summary>
    [Serializable]
    [DataContract]
    public class MonthlySchedule : Schedule
    {
        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDataMember]
        public override Recurrent SchedulesRecurrentType
        {
            get { return Recurrent.Monthly; }
            internal set { }
        }

        [DataMember]
        public override bool IsRecurring { get; set; }

        public override DateTime GetNextRunTime()
        {
            return NextRunAfter(0);
        }

        /// <summary>
        /// The first StartTime + k months not before the current minute. Each month is counted
        /// from StartTime, so a start on the 31st runs on Feb 28 and again on Mar 31.
        /// </summary>
        protected override DateTime NextRunAfter(int padminutes)
        {
            return NextPolledRun(padminutes, (current, start) =>
            {
                DateTime checktime = start;
                for (int months = 1; current > checktime; months++)
                {
                    checktime = start.AddMonths(months);
                }
                return checktime;
            });
        }
    }
}
