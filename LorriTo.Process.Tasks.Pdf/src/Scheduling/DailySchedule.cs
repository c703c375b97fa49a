/*
 * Computes when a daily schedule should next run and drives a background loop that raises events
 * at those times. NextScheduledRun converts the current UTC minute into the schedule's time zone.
 * It then walks day by day from StartTime to the first selected weekday at or after that minute.
 * For one-off, disabled or expired schedules it returns StartTime or DateTime.MinValue instead.
 * StartScheduler cancels any earlier loop through the shared ts field and runs Scheduling on a
 * long-running task, which polls twice a second, fires OnScheduleTriggered during the run's minute
 * and reports the next run through OnScheduleStatusUpdate. StopSchedule and Dispose end the loop
 * by cancelling ts.
 */
using System;
using LorriTo.Process.Tasks.Pdf.Logging;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;


namespace LorriTo.Process.Tasks.Pdf.Scheduling
{
   [Serializable]
    [DataContract]
    public class DailySchedule : Schedule, IDisposable
    {

        /// <summary>
        /// Every weekday starts selected, so a new recurring schedule runs every day at StartTime's
        /// time of day until days are cleared.
        /// </summary>
        public DailySchedule()
        {
            SchedulesRecurrentType = Recurrent.Daily;
            IsSunday = true;
            IsSaturday = true;
            IsMonday = true;
            IsTuesday = true;
            IsWednesday = true;
            IsThursday = true;
            IsFriday = true;
        }

        #region properties

        /// <summary>
        /// Fixed to Daily: the getter ignores stored state and the internal setter discards any
        /// value, including the constructor's assignment; the attributes keep it out of serialized
        /// data.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [IgnoreDataMember]
        public override Recurrent SchedulesRecurrentType
        {
            get { return Recurrent.Daily; }
            internal set { }
        }

        /// <summary>
        /// When false, NextScheduledRun treats the schedule as a single run at StartTime, which
        /// expires once that time has passed.
        /// </summary>
        [DataMember]
        public override bool IsRecurring
        {
            get; set;
        }

        /// <summary>
        /// The seven day flags pick which weekdays NextScheduledRun accepts; if all are false it
        /// falls back to StartTime.
        /// </summary>
        [DataMember]
        public bool IsSunday
        {
            get; set;
        }

        [DataMember]
        public bool IsMonday
        {
            get;
            set;
        }

        [DataMember]
        public bool IsTuesday
        {
            get;
            set;
        }

        [DataMember]
        public bool IsWednesday
        {
            get;
            set;
        }

        [DataMember]
        public bool IsThursday
        {
            get;
            set;
        }

        [DataMember]
        public bool IsFriday
        {
            get; set;
        }

        [DataMember]
        public bool IsSaturday
        {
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

        /// <summary>
        /// Measured from the current minute with no padding, so a run in progress still counts,
        /// which is what lets Scheduling match it.
        /// </summary>
        public override DateTime GetNextRunTime()
        {
            return NextScheduledRun(0);
        }

        /// <summary>
        /// padminutes shifts "now" forward before the search; Scheduling passes 1 right after a
        /// trigger so the just-fired minute is already past and the following run comes back. Any
        /// exception, such as an unknown time zone id, is logged and yields DateTime.MinValue.
        /// </summary>
        private DateTime NextScheduledRun(int padminutes = 0)
        {
            try
            {

                DateTime now = DateTime.UtcNow;
                now = now.AddMinutes(padminutes);
                // Seconds are dropped so comparisons with the minute-precision checktime work per
                // minute: 09:00:45 becomes 09:00:00 and still equals a 09:00 run. The rebuilt
                // value has Unspecified kind, which ConvertTimeFromUtc accepts as UTC.
                now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);

                TimeZoneInfo tzi = TimeZoneInfo.FindSystemTimeZoneById(Timezone.TimeZoneId);
                DateTime current = TimeZoneInfo.ConvertTimeFromUtc(now, tzi);

                // && binds tighter than ||, so this reads (past StartTime and not recurring) or
                // disabled: a disabled schedule always gets MinValue, and a one-off schedule whose
                // start has passed is expired.
                if (current > StartTime && !IsRecurring || !Enabled)
                {
                    // its expired
                    return DateTime.MinValue;
                }

                // Only an enabled one-off schedule whose start is still ahead reaches here, since
                // disabled ones returned above; its single run is StartTime.
                if (!IsRecurring || !Enabled)
                {
                    return StartTime;
                }

                // No day selected
                if (!IsSunday && !IsMonday && !IsTuesday && !IsWednesday &&
                    !IsThursday && !IsFriday && !IsSaturday)
                {
                    return StartTime;
                }

                // The walk keeps StartTime's time of day and adds whole days, so the number of
                // passes grows with the days between StartTime and now.
                DateTime checktime = new DateTime(StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, StartTime.Minute, 0);
                while (true)
                {
                    bool found = false;
                    // Days before the current minute are never accepted. Example: StartTime Monday
                    // 09:00, now Wednesday 08:30, only Friday selected: Monday and Tuesday are
                    // past, Wednesday and Thursday are unselected, so Friday 09:00 is returned.
                    if (current <= checktime)
                    {
                        // StartTime's own date is accepted whatever its weekday, so a future start
                        // date runs once even if its day is not selected.
                        if (checktime.Day == StartTime.Day)
                            if (checktime.Month == StartTime.Month)
                                if (checktime.Year == StartTime.Year)
                                    found = true;

                        switch (checktime.DayOfWeek)
                        {
                            case DayOfWeek.Sunday:
                                if (IsSunday)
                                {
                                    found = true;
                                }

                                break;
                            case DayOfWeek.Monday:
                                if (IsMonday)
                                {
                                    found = true;
                                }
                                break;
                            case DayOfWeek.Tuesday:
                                if (IsTuesday)
                                {
                                    found = true;
                                }

                                break;
                            case DayOfWeek.Wednesday:
                                if (IsWednesday)
                                {
                                    found = true;
                                }

                                break;
                            case DayOfWeek.Thursday:
                                if (IsThursday)
                                {
                                    found = true;
                                }

                                break;
                            case DayOfWeek.Friday:
                                if (IsFriday)
                                {
                                    found = true;
                                }

                                break;
                            case DayOfWeek.Saturday:
                                if (IsSaturday)
                                {
                                    found = true;
                                }
                                break;
                        }
                    }

                    // At least one flag is set when this loop is reached, so a match turns up
                    // within seven days of passing the current minute and the loop ends.
                    if (found)
                        break;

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

        #endregion rec stuff
        
        #region scehduling thread


        /// <summary>
        /// Cancellation token source
        /// </summary>
        [NonSerialized]
        CancellationTokenSource ts;

        /// <summary>
        /// Any earlier loop is cancelled first, then a fresh CancellationTokenSource replaces ts.
        /// Errors are logged rather than thrown to the caller.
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
                // LongRunning asks for a dedicated thread, which suits a loop that blocks in
                // Thread.Sleep for its whole life.
                newTask.Start();
            }
            catch(Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Only signals cancellation and returns at once; the loop exits at its next token check,
        /// within about half a second. Before any start ts is null and nothing happens.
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
        /// Each pass recomputes the next run, fires if the zone-local clock is inside that run's
        /// minute, waits out the minute so one run fires once, and sends status updates at most
        /// every 30 seconds.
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

                    // Recomputed every pass so changes to StartTime, the day flags or Enabled
                    // apply without a restart; a MinValue result puts the difference years away,
                    // so nothing fires.
                    DateTime next = GetNextRunTime();

                    DateTime now = DateTime.UtcNow;
                    now = TimeZoneInfo.ConvertTimeFromUtc(now, TimeZoneInfo.FindSystemTimeZoneById(Timezone.TimeZoneId));

                    TimeSpan diff = now.Subtract(next);
                    diff = now.Subtract(next);

                    // Fires when now lies in [next, next + 1 minute): with next 09:00, 09:00:40
                    // gives 0.67 minutes, floor 0, and fires; 08:59:50 gives -0.17, floor -1, and
                    // does not.
                    if ((int)Math.Floor(diff.TotalMinutes) == 0)
                    {
                        TraceLogger.Information("Schedule triggered at " + now.ToString());

                        if (OnScheduleTriggered != null)
                        {
                            // The time passed is the zone-local now, not next, so it carries the
                            // seconds at which the loop noticed the run.
                            OnScheduleTriggered(new ScheduleTriggeredEventArgs(this, TaskId, now));
                            
                            // One minute of padding skips the run just fired; without it the
                            // status would report the current minute again.
                            if (IsRecurring && OnScheduleStatusUpdate != null)
                                OnScheduleStatusUpdate(new ScheduleStatusEventArgs(this, TaskId, NextScheduledRun(1)));

                            // Moving the stamp back a minute makes the 30-second check below pass
                            // right after the wait, so subscribers get a fresh status straight
                            // after the trigger.
                            lastEventStatus = lastEventStatus == DateTime.MinValue ? DateTime.Now.AddMinutes(-1) : lastEventStatus.AddMinutes(-1);
                        }

                        // Wait the rest of this minute
                        do
                        {
                            // This loop ends only once now leaves the run's minute, so the outer
                            // pass cannot fire the same run again; cancellation is checked every
                            // half second here too.
                            now = DateTime.UtcNow;
                            now = TimeZoneInfo.ConvertTimeFromUtc(now, TimeZoneInfo.FindSystemTimeZoneById(Timezone.TimeZoneId));

                            Thread.Sleep(500);

                            token.ThrowIfCancellationRequested();

                            diff = now.Subtract(next);

                        } while ((int)Math.Floor(diff.TotalMinutes) == 0);
                    }

                    if (OnScheduleStatusUpdate != null)
                    {
                        // The throttle uses the machine's local DateTime.Now rather than the
                        // schedule's zone; only the elapsed time matters.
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
                    // Cancellation is the only way out of the loop; any other exception is logged
                    // and polling continues.
                    TraceLogger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Only the disposing path stops the loop; IsDisposed is set either way.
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

        /// <summary>
        /// SuppressFinalize is safe to call here because the cleanup above has already run.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion processing thread

    }
}
