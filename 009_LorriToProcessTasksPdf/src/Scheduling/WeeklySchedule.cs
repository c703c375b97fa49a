using System;
using System.Runtime.Serialization;
using LorriTo.Process.Tasks.Pdf.Logging;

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
            try
            {
                DateTime? current = CurrentMinute(padminutes);
                if (current == null)
                    return DateTime.MinValue;
                if (!IsRecurring)
                    return StartTime;

                DateTime checktime = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, StartTime.Minute, 0);
                while (current > checktime || checktime.DayOfWeek != (DayOfWeek)IsScheduledDay)
                {
                    checktime = checktime.AddDays(1);
                }
                return checktime;
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
            return DateTime.MinValue;
        }
    }
}
