/*
 * Computes the next run of an interval-based schedule and runs a background polling loop that
 * raises trigger and status events. NextScheduledRun steps from StartTime in Interval-hour
 * increments until it reaches the current minute in the schedule's time zone. For one-off,
 * disabled or expired schedules it returns StartTime or DateTime.MinValue instead. StartScheduler
 * replaces the shared ts source and starts Scheduling on a long-running task. StopSchedule and
 * Dispose cancel ts, which also cuts short a search in progress.
 */
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Concrete;
using System;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using LorriTo.Process.Tasks.Pdf.Utility;

namespace LorriTo.Process.Tasks.Pdf.Scheduling
{
   [Serializable]
    [DataContract]
    public class HourlySchedule : Schedule, IDisposable
    {
        /// <summary>
        /// Interval defaults to 3, so a new recurring schedule runs every three hours from
        /// StartTime.
        /// </summary>
        public HourlySchedule()
        {
            SchedulesRecurrentType = Recurrent.Hourly;
            Interval = 3;
        }

        #region properties

        /// <summary>
        /// Fixed to Hourly; the setter discards values, so the constructor's assignment changes
        /// nothing, and the attributes keep it out of serialized data.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDataMember]
        public override Recurrent SchedulesRecurrentType
        {
            get { return Recurrent.Hourly; }
            internal set { }
        }

        /// <summary>
        /// When false the schedule is a single run at StartTime, expired once that time has passed.
        /// </summary>
        [DataMember]
        public override bool IsRecurring
        {
            get;
            set;
        }

        /// <summary>
        /// Used to generate the time interval
        /// </summary>
        [DataMember]
        public int Interval
        {
            // Hours added per step in NextScheduledRun; it must be positive for the search to move
            // forward, since the loop's only other exit is cancellation of ts.
            get;
            set;
        }

        #endregion properties

        #region events

        /// <summary>
        /// Subscribe to this event to enter code for when schedules trigger.
        /// As well as passing the Schedule in the event the ScheduleProcessor
        /// can always be obtained via the Schedule.Processor property.
        /// </summary>
        public override event ScheduleHandler OnScheduleTriggered;

        public override event ScheduleStatusHandler OnScheduleStatusUpdate;

        #endregion events

        #region Rec stuff
        public override DateTime GetNextRunTime()
        {
            return NextScheduledRun(0);
        }

        /// <summary>
        /// padminutes pushes "now" ahead; Scheduling passes 1 after a trigger to get the following
        /// run. Exceptions are logged and give DateTime.MinValue.
        /// </summary>
        private DateTime NextScheduledRun(int padminutes = 0)
        {
            try
            {

                DateTime now = DateTime.UtcNow;
                now = now.AddMinutes(padminutes);
                now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);

                TimeZoneInfo tzi = TimeZoneInfo.FindSystemTimeZoneById(Timezone.TimeZoneId);
                DateTime current = TimeZoneInfo.ConvertTimeFromUtc(now, tzi);

                // Precedence makes this (passed and one-off) or disabled, so a disabled schedule
                // always returns MinValue.
                if (current > StartTime && !IsRecurring || !Enabled)
                {
                    // its expired
                    return DateTime.MinValue;
                }

                if (!IsRecurring || !Enabled)
                {
                    return StartTime;
                }

                // Example: StartTime 08:00, Interval 3, current 13:20: 08:00 and 11:00 are past,
                // so 14:00 is returned. A StartTime still ahead is returned unchanged.
                DateTime checktime = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, StartTime.Minute, 0);
                while (true)
                {
                    bool found = false;
                    if (current <= checktime)
                        found = true;
                    if (found)
                        break;
                    checktime = checktime.AddHours(Interval);

                    // did user cancel?
                    try
                    {
                        // ts is null before the first StartScheduler, so no check happens then;
                        // once cancelled, the search stops and returns the step reached so far,
                        // which can lie before now.
                        ts?.Token.ThrowIfCancellationRequested();
                    }
                    catch (OperationCanceledException)
                    {
                        break;
                    }
                }

                return checktime;
            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }

            return DateTime.MinValue;
        }

        #endregion rec stuff
        
        #region scehduling thread


        [NonSerialized]
        CancellationTokenSource ts;

        /// <summary>
        /// Cancels any earlier loop, then gives this start a new ts and token; errors are logged
        /// rather than thrown.
        /// </summary>
        public override void StartScheduler()
        {
            try
            {
                TraceLogger.Debug("Start schedule called");

                // Just a quick check and ensure we don't have a existing task running first
                StopSchedule();

                // Instantiate a new CancellationTokenSource
                ts = new CancellationTokenSource();

                // The loop gets this start's token, so a later restart cannot hand it a fresh one.
                CancellationToken token = ts.Token;
                // Implement and start the new task
                Task newTask = new Task(() => { this.Scheduling(token); }, token, TaskCreationOptions.LongRunning);
                // LongRunning suits a loop that blocks in Thread.Sleep for its whole life.
                newTask.Start();
            }
            catch(Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Signals cancellation and returns without waiting; the loop exits at its next token
        /// check.
        /// </summary>
        public override void StopSchedule()
        {
            try
            {
                TraceLogger.Debug("Stop schedule called");
                // Cancel it
                if (ts != null)
                {
                    ts.Cancel();
                }
            }
            catch(Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Polls about twice a second: recompute next, fire inside its minute, wait out that minute
        /// so each run fires once, and send status at most every 30 seconds.
        /// </summary>
        private void Scheduling(CancellationToken token)
        {
            TraceLogger.Debug("Scheduler running");

            DateTime lastEventStatus = DateTime.MinValue;
            while (true)
            {
                try
                {
                    // Just implement a simple break but this should be the preferred way to end you
                    // schedule provided the task runs on a regular basis.
                    // or wrap you task in a while with some predicate expression and abort the task with
                    // the Cancel method
                    token.ThrowIfCancellationRequested();

                    DateTime next = GetNextRunTime();

                    DateTime now = DateTime.UtcNow;
                    now = TimeZoneInfo.ConvertTimeFromUtc(now, TimeZoneInfo.FindSystemTimeZoneById(Timezone.TimeZoneId));

                    TimeSpan diff = now.Subtract(next);
                    diff = now.Subtract(next);

                    // True only while now is in [next, next + 1 minute); floor turns -0.2 minutes
                    // into -1, so a run never fires early.
                    if ((int)Math.Floor(diff.TotalMinutes) == 0)
                    {
                        TraceLogger.Information("Schedule triggered at " + now.ToString());

                        if (OnScheduleTriggered != null)
                        {
                            OnScheduleTriggered(new ScheduleTriggeredEventArgs(this, TaskId, now));
                            
                            // One minute of padding skips the run just fired, so the status
                            // reports the following interval.
                            if (IsRecurring && OnScheduleStatusUpdate != null)
                                OnScheduleStatusUpdate(new ScheduleStatusEventArgs(this, TaskId, NextScheduledRun(1)));

                            // Backdating the stamp by a minute makes the 30-second check below
                            // pass right after the wait.
                            lastEventStatus = lastEventStatus == DateTime.MinValue ? DateTime.Now.AddMinutes(-1) : lastEventStatus.AddMinutes(-1);
                        }

                        // Wait the rest of this minute
                        do
                        {
                            // Repeats until the zone-local minute changes, checking cancellation
                            // every half second.
                            now = DateTime.UtcNow;
                            now = TimeZoneInfo.ConvertTimeFromUtc(now, TimeZoneInfo.FindSystemTimeZoneById(Timezone.TimeZoneId));

                            Thread.Sleep(500);

                            token.ThrowIfCancellationRequested();

                            diff = now.Subtract(next);

                        } while ((int)Math.Floor(diff.TotalMinutes) == 0);
                    }

                    if (OnScheduleStatusUpdate != null)
                    {
                        // Elapsed time is measured on the machine's local clock; only the
                        // difference matters.
                        if (DateTime.Now.Subtract(lastEventStatus).TotalSeconds > 30)
                        {
                            next = GetNextRunTime();
                            OnScheduleStatusUpdate(new ScheduleStatusEventArgs(this, TaskId, next));
                            lastEventStatus = DateTime.Now;
                        }
                    }

                    // Just a small wait
                    Thread.Sleep(500);
                }
                catch (OperationCanceledException oce)
                {
                    TraceLogger.Debug(string.Format("Scheduling canceled : {0}", oce.Message));
                    break;
                }
                catch (Exception ex)
                {
                    // Any failure other than cancellation is logged and the loop polls again.
                    TraceLogger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Stops the loop only when disposing; IsDisposed is set in both cases.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            TraceLogger.Debug("Disposing of Schedule");
            if (disposing)
            {
                StopSchedule();
            }

            IsDisposed = true;
        }

        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion processing thread

    }
}
