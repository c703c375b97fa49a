using System;
using System.Linq;
using System.Windows.Forms;
using LorriTo.Process.Tasks.Pdf.Scheduling;
using LorriTo.Process.Tasks.Pdf.UI;
using Xunit;
using static Tests.UI.EditorHost;

namespace Tests.UI
{
    public class SchedulerControlTests
    {
        [Fact]
        public void EachKindTakesItsTimeZoneAndShowsTheNextRun()
        {
            // The start is two days ahead at 10:00, so the first run lies in the future for every
            // kind.
            var start = DateTime.Today.AddDays(2).AddHours(10);
            // The expected prefix uses the control's own format, with two spaces between year and
            // time.
            string runs = "Next scheduled run at " + start.ToString("dddd MMMM d, yyyy  h:mm tt");
            using (var control = new SchedulerControl())
            using (Show(control))
            {
                var zones = Get<ComboBox>(control, "cmbTimeZones");
                // The zone list starts on the local time zone.
                Assert.Equal(TimeZoneInfo.Local.Id, ((TimeZoneInfo)zones.SelectedItem).Id);
                Get<DateTimePicker>(control, "dateTimePicker1").Value = start;
                Get<NumericUpDown>(control, "numMinutely").Value = 5;
                Get<NumericUpDown>(control, "numHourly").Value = 3;
                // The day controls are named after start's weekday, so the start day is always a
                // scheduled day.
                Get<CheckBox>(control, "cb" + "Daily" + start.DayOfWeek).Checked = true;
                Get<RadioButton>(control, "rbWeekly" + start.DayOfWeek).Checked = true;
                foreach (var (button, kind, zone) in new[] { ("rbMinutely", Recurrent.Minutely, "America/New_York"), ("rbHourly", Recurrent.Hourly, "Asia/Tokyo"),
                    ("rbDaily", Recurrent.Daily, "Europe/London"), ("rbWeekly", Recurrent.Weekly, "Australia/Sydney"), ("rbMonthly", Recurrent.Monthly, "Europe/Berlin") })
                {
                    Get<RadioButton>(control, button).Checked = true;
                    // Changing the zone leaves the start time as entered, with no conversion.
                    Pick(zones, zones.Items.Cast<TimeZoneInfo>().Single(z => z.Id == zone));
                    Schedule schedule = control.CurrentSchedule;
                    Assert.Equal((kind, zone, start, true), (schedule.SchedulesRecurrentType, schedule.Timezone.TimeZoneId, schedule.StartTime, schedule.IsRecurring));
                    Assert.StartsWith(runs, Get<Label>(control, "lblNextRun").Text);
                }
                // Each kind keeps its own schedule object, so values set before switching kinds
                // survive.
                var daily = Get<DailySchedule>(control, "dschedule");
                // The cast needs ScheduleDay to use DayOfWeek's numbers.
                Assert.Equal((5, 3, true, (ScheduleDay)(int)start.DayOfWeek), (Get<MinutelySchedule>(control, "mschedule").Interval,
                    Get<HourlySchedule>(control, "hschedule").Interval, (bool)typeof(DailySchedule).GetProperty("Is" + start.DayOfWeek).GetValue(daily), Get<WeeklySchedule>(control, "wschedule").IsScheduledDay));

                // Not recurring: a single run at the start time.
                Get<CheckBox>(control, "cbRecurring").Checked = false;
                Assert.False(control.CurrentSchedule.IsRecurring);
                Assert.StartsWith(runs, Get<Label>(control, "lblNextRun").Text);
            }
        }
    }
}
