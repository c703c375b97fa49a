using System;
using System.Runtime.Serialization;

namespace LorriTo.Process.Tasks.Pdf.Scheduling
{
    /// <summary>
    /// Runs once a week on IsScheduledDay at StartTime's time of day. The default day is Monday.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WeeklySchedule : Schedule
    {
        public WeeklySchedule()
        {
            IsScheduledDay = ScheduleDay.Monday;
        }

        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDataMember]
        public override Recurrent SchedulesRecurrentType
        {
            get { return Recurrent.Weekly; }
            internal set { }
        }

        [DataMember]
        public override bool IsRecurring { get; set; }

        [DataMember]
        public ScheduleDay IsScheduledDay { get; set; }

        public override DateTime GetNextRunTime()
        {
            return NextRunAfter(0);
        }

        /// <summary>
        /// The first scheduled weekday, from StartTime's date on, whose StartTime time of day is
        /// not before the current minute.
        /// </summary>
        protected override DateTime NextRunAfter(int padminutes)
        {
            return NextPolledRun(padminutes, (current, checktime) =>
            {
                while (current > checktime || checktime.DayOfWeek != (DayOfWeek)IsScheduledDay)
                {
                    checktime = checktime.AddDays(1);
                }
                return checktime;
            });
        }
    }
}
