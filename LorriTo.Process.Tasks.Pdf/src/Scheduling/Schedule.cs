using System;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Utility;

namespace LorriTo.Process.Tasks.Pdf.Scheduling
{
    public enum Recurrent
    {
        Minutely,
        Hourly,
        Daily,
        Weekly,
        Monthly
    }

    /// <summary>
    /// Same values as DayOfWeek.
    /// </summary>
    public enum ScheduleDay
    {
        Sunday,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday
    }

    public delegate void ScheduleHandler(ScheduleTriggeredEventArgs e);

    [Serializable]
    [DataContract]
    public class ScheduleTriggeredEventArgs : EventArgs
    {
        public ScheduleTriggeredEventArgs(Schedule schedule, string triggeredId, DateTime triggeredAt)
        {
            Schedule = schedule;
            TriggeredId = triggeredId;
            TriggeredAt = triggeredAt;
        }

        [DataMember]
        public Schedule Schedule { get; private set; }

        /// <summary>
        /// The TaskId of the schedule that fired.
        /// </summary>
        [DataMember]
        public string TriggeredId { get; private set; }

        /// <summary>
        /// Wall-clock time in the schedule's zone.
        /// </summary>
        [DataMember]
        public DateTime TriggeredAt { get; private set; }
    }

    [Serializable]
    [DataContract]
    public class ScheduleStatusEventArgs : EventArgs
    {
        public ScheduleStatusEventArgs(Schedule schedule, string taskId, DateTime nextRunAt)
        {
            Schedule = schedule;
            TaskId = taskId;
            NextRunAt = nextRunAt;
        }

        [DataMember]
        public Schedule Schedule { get; private set; }

        [DataMember]
        public string TaskId { get; private set; }

        /// <summary>
        /// Wall-clock time in the schedule's zone; MinValue when nothing is due any more.
        /// </summary>
        [DataMember]
        public DateTime NextRunAt { get; private set; }
    }

    /// <summary>
    /// When a task runs: from StartTime (wall-clock time in Timezone), once or recurring by the
    /// kind's rule. StartScheduler polls in the background and raises OnScheduleTriggered in the
    /// minute a run is due.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlInclude(typeof(MinutelySchedule))]
    [KnownType(typeof(MinutelySchedule))]
    [XmlInclude(typeof(HourlySchedule))]
    [KnownType(typeof(HourlySchedule))]
    [XmlInclude(typeof(DailySchedule))]
    [KnownType(typeof(DailySchedule))]
    [XmlInclude(typeof(WeeklySchedule))]
    [KnownType(typeof(WeeklySchedule))]
    [XmlInclude(typeof(MonthlySchedule))]
    [KnownType(typeof(MonthlySchedule))]
    public abstract class Schedule : IDisposable
    {
        protected Schedule()
        {
            Timezone = new ScheduleTimezone();
            StartTime = DateTime.Now;
        }

        #region properties

        /// <summary>
        /// Id of the task configuration this schedule triggers.
        /// </summary>
        [DataMember]
        public string TaskId { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public ScheduleTimezone Timezone { get; set; }

        [DataMember]
        public abstract bool IsRecurring { get; set; }

        /// <summary>
        /// Fixed by the kind, so never stored.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]
        public abstract Recurrent SchedulesRecurrentType { get; internal set; }

        [XmlIgnore]
        [IgnoreDataMember]
        public bool IsDisposed { get; protected set; }

        #endregion properties

        #region events

        public virtual event ScheduleHandler OnScheduleTriggered;

        public virtual event ScheduleStatusHandler OnScheduleStatusUpdate;

        #endregion events

        public abstract DateTime GetNextRunTime();

        /// <summary>
        /// The next run counted from padminutes after the current minute; kinds that keep their
        /// own scheduling loop need not provide it.
        /// </summary>
        protected virtual DateTime NextRunAfter(int padminutes)
        {
            return GetNextRunTime();
        }

        /// <summary>
        /// The next run of a kind that this class's loop polls, counted from the current minute
        /// shifted by padminutes (wall-clock time in the schedule's zone): MinValue when the
        /// schedule is due no more (disabled, or a one-off whose start has passed), StartTime for
        /// a one-off, else what next gives for the current minute and StartTime's minute.
        /// </summary>
        protected DateTime NextPolledRun(int padminutes, Func<DateTime, DateTime, DateTime> next)
        {
            try
            {
                DateTime now = DateTime.UtcNow.AddMinutes(padminutes);
                now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
                DateTime current = TimeZoneInfo.ConvertTimeFromUtc(now, TimeZoneInfo.FindSystemTimeZoneById(Timezone.TimeZoneId));

                if (current > StartTime && !IsRecurring || !Enabled)
                    return DateTime.MinValue;
                if (!IsRecurring)
                    return StartTime;
                return next(current, new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, StartTime.Minute, 0));
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
            return DateTime.MinValue;
        }

        #region scheduling thread

        [NonSerialized]
        CancellationTokenSource ts;

        /// <summary>
        /// Any running loop is cancelled before a new token source and task replace it.
        /// </summary>
        public virtual void StartScheduler()
        {
            try
            {
                TraceLogger.Debug("Start schedule called");
                StopSchedule();
                ts = new CancellationTokenSource();
                // The loop gets this start's token, so a later restart cannot hand it a fresh one.
                CancellationToken token = ts.Token;
                Task newTask = new Task(() => { this.Scheduling(token); }, token, TaskCreationOptions.LongRunning);
                newTask.Start();
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        public virtual void StopSchedule()
        {
            try
            {
                TraceLogger.Debug("Stop schedule called");
                ts?.Cancel();
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Polls about every 500 ms and fires when 0 &lt;= now - next &lt; 1 minute, then waits out
        /// that minute. Status updates go out at most every 30 seconds.
        /// </summary>
        private void Scheduling(CancellationToken token)
        {
            TraceLogger.Debug("Scheduler running");

            DateTime lastEventStatus = DateTime.MinValue;
            while (true)
            {
                try
                {
                    token.ThrowIfCancellationRequested();

                    DateTime next = GetNextRunTime();
                    DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById(Timezone.TimeZoneId));
                    TimeSpan diff = now.Subtract(next);

                    if ((int)Math.Floor(diff.TotalMinutes) == 0)
                    {
                        TraceLogger.Information("Schedule triggered at " + now.ToString());

                        if (OnScheduleTriggered != null)
                        {
                            OnScheduleTriggered(new ScheduleTriggeredEventArgs(this, TaskId, now));

                            if (IsRecurring && OnScheduleStatusUpdate != null)
                                OnScheduleStatusUpdate(new ScheduleStatusEventArgs(this, TaskId, NextRunAfter(1)));

                            lastEventStatus = lastEventStatus == DateTime.MinValue ? DateTime.Now.AddMinutes(-1) : lastEventStatus.AddMinutes(-1);
                        }

                        do
                        {
                            now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById(Timezone.TimeZoneId));
                            Thread.Sleep(500);
                            token.ThrowIfCancellationRequested();
                            diff = now.Subtract(next);
                        } while ((int)Math.Floor(diff.TotalMinutes) == 0);
                    }

                    if (OnScheduleStatusUpdate != null && DateTime.Now.Subtract(lastEventStatus).TotalSeconds > 30)
                    {
                        OnScheduleStatusUpdate(new ScheduleStatusEventArgs(this, TaskId, GetNextRunTime()));
                        lastEventStatus = DateTime.Now;
                    }

                    Thread.Sleep(500);
                }
                catch (OperationCanceledException oce)
                {
                    TraceLogger.Debug(string.Format("Scheduling canceled : {0}", oce.Message));
                    break;
                }
                catch (Exception ex)
                {
                    TraceLogger.Error(ex);
                }
            }
        }

        public virtual void Dispose()
        {
            StopSchedule();
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }

        #endregion scheduling thread
    }
}
