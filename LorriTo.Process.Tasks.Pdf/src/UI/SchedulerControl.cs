/*
 * A WinForms user control for editing a run schedule. It keeps one schedule object per recurrence
 * type, and the recurrence radio buttons choose which one is exposed as CurrentSchedule. The
 * shared header inputs (start time, time zone, recurring, enabled) are copied into whichever
 * schedule is current, while each type's own inputs write straight to that type's object. Almost
 * every edit ends in UpdateRuntime, which rewrites the next-run label. Status events from the
 * schedules are marshalled onto the UI thread, and Dispose releases all five schedules.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LorriTo.Process.Tasks.Pdf.Logging;
using LorriTo.Process.Tasks.Pdf.Scheduling;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    public partial class SchedulerControl : UserControl
    {
        /// <summary>
        /// Each recurrence type has an object created up front, so its panel always has something
        /// to write to. SetSchedule swaps the matching field for the schedule it is given.
        /// </summary>
        MinutelySchedule mschedule = new MinutelySchedule();
        HourlySchedule hschedule = new HourlySchedule();
        DailySchedule dschedule = new DailySchedule();
        WeeklySchedule wschedule = new WeeklySchedule();
        MonthlySchedule mnschedule = new MonthlySchedule();

        /// <summary>
        /// Passing null sends construction down the new-task path of SetSchedule, which starts with
        /// a minutely schedule.
        /// </summary>
        public SchedulerControl() 
            : this(null)
        {

        }

        public SchedulerControl(Schedule e = null)
        {
            // The controls must exist before SetSchedule, because it both reads and sets them.
            InitializeComponent();
            SetSchedule(e);
        }

        /// <summary>
        /// Set the current schedule, this will create a new one if one doesn't already exist.
        /// </summary>
        public void SetSchedule(Schedule e)
        {
            // Any exception is only logged. The control keeps whatever state was reached before
            // the throw.
            try
            {
                // Use all available time zones
                var timezones = TimeZoneInfo.GetSystemTimeZones();

                // Pre-select the system's timezone.
                var localTimeZone = TimeZoneInfo.Local;

                // DisplayMember and ValueMember are set before DataSource, so SelectedValue can be
                // matched against a zone Id. The local zone is the default, and a given schedule's
                // zone replaces it below.
                cmbTimeZones.DisplayMember = "DisplayName";
                cmbTimeZones.ValueMember = "Id";
                cmbTimeZones.DataSource = timezones;
                cmbTimeZones.SelectedValue = localTimeZone.Id;

                if (e != null)
                {
                    // CurrentSchedule is assigned first so that the change handlers raised by the
                    // next assignments write into the given schedule.
                    this.CurrentSchedule = e;

                    dateTimePicker1.Value = e.StartTime;
                    cbRecurring.Checked = e.IsRecurring;
                    cmbTimeZones.SelectedValue = this.CurrentSchedule.Timezone.TimeZoneId;
                    this.cbEnabled.Checked = e.Enabled;

                    switch (e.SchedulesRecurrentType)
                    {
                        case Recurrent.Daily:
                            // The default object for this type is disposed unless it is the same
                            // instance as e, and e then takes its place. Checking the radio button
                            // raises rb_CheckedChanged, which docks the panel and copies the
                            // header values into the schedule.
                            if (dschedule != null && dschedule != e && !dschedule.IsDisposed) dschedule.Dispose();
                            dschedule = e as DailySchedule;
                            rbDaily.Checked = true;
                            break;
                        case Recurrent.Hourly:
                            if (hschedule != null && hschedule != e && !hschedule.IsDisposed) hschedule.Dispose();
                            hschedule = e as HourlySchedule;
                            rbHourly.Checked = true;
                            break; 
                        case Recurrent.Minutely:
                            if (mschedule != null && mschedule != e && !mschedule.IsDisposed) mschedule.Dispose();
                            mschedule = e as MinutelySchedule;
                            rbMinutely.Checked = true;
                            break;
                        case Recurrent.Weekly:
                            if (wschedule != null && wschedule != e && !wschedule.IsDisposed) wschedule.Dispose();
                            wschedule = e as WeeklySchedule;
                            rbWeekly.Checked = true;
                            break;
                        case Recurrent.Monthly:
                            if (mnschedule != null && mnschedule != e && !mnschedule.IsDisposed) mnschedule.Dispose();
                            mnschedule = e as MonthlySchedule;
                            rbMonthly.Checked = true;
                            break;
                    }
                }
                else //Initialise for a new task
                {
                    // Checking rbMinutely raises rb_CheckedChanged. The docking and assignment
                    // below repeat the same steps directly.
                    rbMinutely.Checked = true;
                    pnlMinutely.Dock = DockStyle.Fill;
                    pnlMinutely.BringToFront();
                    this.CurrentSchedule = mschedule;
                    mschedule.StartTime = dateTimePicker1.Value;

                    // SelectedItem is a TimeZoneInfo because the combo box is bound to the system
                    // zone list.
                    var timezone = cmbTimeZones.SelectedItem as TimeZoneInfo;
                    this.CurrentSchedule.Timezone.TimeZoneDisplay = timezone.DisplayName;
                    this.CurrentSchedule.Timezone.TimeZoneId = timezone.Id;
                    this.cbEnabled.Checked = true;
                    this.CurrentSchedule.Enabled = cbEnabled.Checked;
                }

                UpdateRuntime();

                // All five schedules report to one handler. The handler ignores every schedule
                // except the current one.
                mschedule.OnScheduleStatusUpdate += CurrentSchedule_OnScheduleStatusUpdate;
                hschedule.OnScheduleStatusUpdate += CurrentSchedule_OnScheduleStatusUpdate;
                dschedule.OnScheduleStatusUpdate += CurrentSchedule_OnScheduleStatusUpdate;
                wschedule.OnScheduleStatusUpdate += CurrentSchedule_OnScheduleStatusUpdate;
                mnschedule.OnScheduleStatusUpdate += CurrentSchedule_OnScheduleStatusUpdate;
 
                // Every schedule's scheduler is started, not only the current one.
                mschedule.StartScheduler();
                hschedule.StartScheduler();
                dschedule.StartScheduler();
                wschedule.StartScheduler();
                mnschedule.StartScheduler();

                // The designer limits numHourly to 1–24 and numMinutely to 2–60. An interval
                // outside that range, such as 0, makes the NumericUpDown throw
                // ArgumentOutOfRangeException. The catch then logs it, and the remaining lines are
                // skipped. Each assignment also raises the matching ValueChanged handler, which
                // writes the same value back.
                numHourly.Value = hschedule.Interval;
                numMinutely.Value = mschedule.Interval;
                cbDailyFriday.Checked = dschedule.IsFriday;
                cbDailyMonday.Checked = dschedule.IsMonday;
                cbDailySaturday.Checked = dschedule.IsSaturday;
                cbDailySunday.Checked = dschedule.IsSunday;
                cbDailyThursday.Checked = dschedule.IsThursday;
                cbDailyTuesday.Checked = dschedule.IsTuesday;
                cbDailyWednesday.Checked = dschedule.IsWednesday;

                // Only the button whose day matches is set to true. If the stored day matches none
                // of them, every weekly button stays unchecked.
                rbWeeklySunday.Checked = wschedule.IsScheduledDay == ScheduleDay.Sunday;
                rbWeeklyFriday.Checked = wschedule.IsScheduledDay == ScheduleDay.Friday;
                rbWeeklyMonday.Checked = wschedule.IsScheduledDay == ScheduleDay.Monday;
                rbWeeklySaturday.Checked = wschedule.IsScheduledDay == ScheduleDay.Saturday;
                rbWeeklyThursday.Checked = wschedule.IsScheduledDay == ScheduleDay.Thursday;
                rbWeeklyTuesday.Checked = wschedule.IsScheduledDay == ScheduleDay.Tuesday;
                rbWeeklyWednesday.Checked = wschedule.IsScheduledDay == ScheduleDay.Wednesday;

            }
            catch (Exception ex)
            {
                TraceLogger.Error(ex);
            }
        }

        /// <summary>
        /// Schedules may raise this from another thread. Invoke re-runs the method on the UI thread
        /// and blocks the caller until it finishes.
        /// </summary>
        void CurrentSchedule_OnScheduleStatusUpdate(ScheduleStatusEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ScheduleStatusHandler(CurrentSchedule_OnScheduleStatusUpdate), e);
            }
            else
            {
                // Reference equality means only the schedule currently shown can change the label.
                if (e.Schedule == this.CurrentSchedule)
                {
                    // The format gives the weekday name, month name, day, four-digit year and a
                    // 12-hour time with AM/PM. The schedule's time zone abbreviation for that
                    // instant follows it.
                    this.lblNextRun.Text = string.Format("Next scheduled run at {0} {1}", e.NextRunAt.ToString("dddd MMMM d, yyyy  h:mm tt"), e.Schedule.Timezone.GetAbbrevTzName(e.NextRunAt));
                }
            }
        }

        /// <summary>
        /// This can be called from any thread, because it marshals itself onto the UI thread the
        /// same way the status handler does.
        /// </summary>
        void UpdateRuntime()
        { 
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(UpdateRuntime));
            }
            else
            {
                // CurrentSchedule can still be null if a control event fires during construction
                // before any schedule has been assigned.
                if (this.CurrentSchedule != null)
                {
                    // GetNextRunTime is called twice, once for the displayed time and once for the
                    // abbreviation lookup.
                    this.lblNextRun.Text = string.Format("Next scheduled run at {0} {1}", this.CurrentSchedule.GetNextRunTime().ToString("dddd MMMM d, yyyy  h:mm tt"), this.CurrentSchedule.Timezone.GetAbbrevTzName(this.CurrentSchedule.GetNextRunTime()));
                }
            }
        }

        /// <summary>
        /// The current schedule being used.
        /// </summary>
        public Schedule CurrentSchedule
        {
            get;
            // Only SetSchedule and rb_CheckedChanged change which schedule is current.
            private set;
        }

        /// <summary>
        /// One handler serves all five recurrence buttons, and the sender decides which branch
        /// runs. The chosen panel is docked to fill and brought to the front, so it covers the
        /// other panels sharing the area.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton s = sender as RadioButton;
            if (s == rbMinutely)
            {
                pnlMinutely.Dock = DockStyle.Fill;
                pnlMinutely.BringToFront();

                this.CurrentSchedule = mschedule;
            }

            if (s == rbHourly)
            {
                pnlHourly.Dock = DockStyle.Fill;
                pnlHourly.BringToFront();

                this.CurrentSchedule = hschedule;
            }

            if (s == rbDaily)
            {
                pnlDaily.Dock = DockStyle.Fill;
                pnlDaily.BringToFront();
                this.CurrentSchedule = dschedule;
            }

            if (s == rbWeekly)
            {
                pnlWeekly.Dock = DockStyle.Fill;
                pnlWeekly.BringToFront();
                this.CurrentSchedule = wschedule;
            }

            if (s == rbMonthly)
            {
                pnlMonthly.Dock = DockStyle.Fill;
                pnlMonthly.BringToFront();
                this.CurrentSchedule = mnschedule;
            }


            // Copying the header values here means switching type carries the start time, zone,
            // recurring flag and enabled flag over to the newly current schedule.
            if (this.CurrentSchedule != null)
            {

                this.CurrentSchedule.IsRecurring = cbRecurring.Checked;
                this.CurrentSchedule.StartTime = dateTimePicker1.Value;

                var timezone = cmbTimeZones.SelectedItem as TimeZoneInfo;
                this.CurrentSchedule.Timezone.TimeZoneDisplay = timezone.DisplayName;
                this.CurrentSchedule.Timezone.TimeZoneId = timezone.Id;
                this.CurrentSchedule.Enabled = cbEnabled.Checked;
            }
            
            UpdateRuntime();
        }

        /// <summary>
        /// This writes to the minutely object whether or not it is current. The cast to int is
        /// exact because the control's value is a whole number between 2 and 60.
        /// </summary>
        private void numMinutely_ValueChanged(object sender, EventArgs e)
        {
            mschedule.Interval = (int)numMinutely.Value;
            UpdateRuntime();
        }

        /// <summary>
        /// This writes to the hourly object whether or not it is current, and the value stays
        /// within 1–24.
        /// </summary>
        private void numHourly_ValueChanged(object sender, EventArgs e)
        {
            hschedule.Interval = (int)numHourly.Value;
            UpdateRuntime();
        }

        /// <summary>
        /// The start time only goes to the current schedule. Other types keep theirs until they are
        /// selected, when rb_CheckedChanged copies the picker value in.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            this.CurrentSchedule.StartTime = dateTimePicker1.Value;
            UpdateRuntime();
        }

        /// <summary>
        /// SelectionChangeCommitted fires only for user selections. The SelectedValue assignments
        /// in SetSchedule therefore never reach this handler.
        /// </summary>
        private void cmbTimeZones_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var timezone = cmbTimeZones.SelectedItem as TimeZoneInfo;
            this.CurrentSchedule.Timezone.TimeZoneDisplay = timezone.DisplayName;
            this.CurrentSchedule.Timezone.TimeZoneId = timezone.Id;
            UpdateRuntime();
        }

        /// <summary>
        /// Each weekday checkbox sets one flag on the daily object, so several days can be on at
        /// once.
        /// </summary>
        private void cbDailySunday_CheckedChanged(object sender, EventArgs e)
        {
            dschedule.IsSunday = cbDailySunday.Checked;
            UpdateRuntime();
        }

        private void cbDailySaturday_CheckedChanged(object sender, EventArgs e)
        {
            dschedule.IsSaturday = cbDailySaturday.Checked;
            UpdateRuntime();
        }

        private void cbDailyMonday_CheckedChanged(object sender, EventArgs e)
        {
            dschedule.IsMonday = cbDailyMonday.Checked;
            UpdateRuntime();
        }

        private void cbDailyTuesday_CheckedChanged(object sender, EventArgs e)
        {
            dschedule.IsTuesday = cbDailyTuesday.Checked;
            UpdateRuntime();
        }

        private void cbDailyWednesday_CheckedChanged(object sender, EventArgs e)
        {
            dschedule.IsWednesday = cbDailyWednesday.Checked;
            UpdateRuntime();
        }

        private void cbDailyThursday_CheckedChanged(object sender, EventArgs e)
        {
            dschedule.IsThursday = cbDailyThursday.Checked;
            UpdateRuntime();
        }

        private void cbDailyFriday_CheckedChanged(object sender, EventArgs e)
        {
            dschedule.IsFriday = cbDailyFriday.Checked;
            UpdateRuntime();
        }

        /// <summary>
        /// CheckedChanged fires both for the button being cleared and for the one being selected.
        /// The r.Checked tests skip the cleared one, so the scheduled day follows the new
        /// selection.
        /// </summary>
        private void rbWeekly_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton r = sender as RadioButton;
            if (r == rbWeeklySunday && r.Checked)
            {
                wschedule.IsScheduledDay = ScheduleDay.Sunday;
            }

            if (r == rbWeeklyMonday && r.Checked)
            {
                wschedule.IsScheduledDay = ScheduleDay.Monday;
            }

            if (r == rbWeeklyTuesday && r.Checked)
            {
                wschedule.IsScheduledDay = ScheduleDay.Tuesday;
            }

            if (r == rbWeeklyWednesday && r.Checked)
            {
                wschedule.IsScheduledDay = ScheduleDay.Wednesday;
            }

            if (r == rbWeeklyThursday && r.Checked)
            {
                wschedule.IsScheduledDay = ScheduleDay.Thursday;
            }

            if (r == rbWeeklyFriday && r.Checked)
            {
                wschedule.IsScheduledDay = ScheduleDay.Friday;
            }

            if (r == rbWeeklySaturday && r.Checked)
            {
                wschedule.IsScheduledDay = ScheduleDay.Saturday;
            }

            UpdateRuntime();
        }

        /// <summary>
        /// This updates the flag only and does not refresh the next-run label.
        /// </summary>
        private void cbEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CurrentSchedule != null)
            {
                this.CurrentSchedule.Enabled = cbEnabled.Checked;
            }
        }

        /// <summary>
        /// If no schedule is current yet, the change is not stored here. It is picked up later when
        /// rb_CheckedChanged copies the header into a schedule.
        /// </summary>
        private void cbRecurring_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CurrentSchedule != null)
            {
                this.CurrentSchedule.IsRecurring = cbRecurring.Checked;
                UpdateRuntime();
            }
        }

        /// <summary>
        /// Schedules are released only on an explicit dispose, not from a finalizer. The IsDisposed
        /// checks skip any schedule that was already disposed, including defaults released in
        /// SetSchedule.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                if (mschedule != null && !mschedule.IsDisposed)
                {
                    mschedule.Dispose();
                }

                if (hschedule != null && !hschedule.IsDisposed)
                {
                    hschedule.Dispose();
                }

                if (dschedule != null && !dschedule.IsDisposed)
                {
                    dschedule.Dispose();
                }

                if (wschedule != null && !wschedule.IsDisposed)
                {
                    wschedule.Dispose();
                }

                if (mnschedule != null && !mnschedule.IsDisposed)
                {
                    mnschedule.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
