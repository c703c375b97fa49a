using System;
using System.Threading;
using LorriTo.Process.Tasks.Pdf.Scheduling;
using Xunit;

namespace Tests.Tasks
{
    public class ScheduleTests
    {
        // A zone other than the machine's (TZ=Europe/Berlin), so a schedule read in local time shows.
        const string Zone = "America/New_York";

        /// <summary>
        /// The current time in Zone, truncated to whole minutes with an unspecified Kind, so the
        /// expected times match the schedules' minute arithmetic.
        /// </summary>
        static DateTime NowInZone()
        {
            DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById(Zone));
            return new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
        }

        static T Make<T>(DateTime start, bool recurring = true) where T : Schedule, new()
        {
            var s = new T { StartTime = start, Enabled = true, IsRecurring = recurring, TaskId = "job-1" };
            s.Timezone.TimeZoneId = Zone;
            return s;
        }

        [Fact]
        public void EachKindGivesNextRunInItsZone()
        {
            DateTime now = NowInZone();

            var minutely = Make<MinutelySchedule>(now.AddMinutes(-20));
            minutely.Interval = 15;
            // A start 20 minutes ago with a 15-minute interval gives runs at -20, -5 and +10
            // minutes, so the next run is now+10.
            Assert.Equal(now.AddMinutes(10), minutely.GetNextRunTime());

            var hourly = Make<HourlySchedule>(now.AddHours(-5));
            hourly.Interval = 3;
            // A start 5 hours ago with a 3-hour interval gives runs at -5, -2 and +1 hours.
            Assert.Equal(now.AddHours(1), hourly.GetNextRunTime());

            // Only the weekday two days ahead is ticked; today's and tomorrow's slots are skipped.
            DateTime start = now.AddDays(-7).AddHours(-1);
            var daily = Make<DailySchedule>(start);
            daily.IsSunday = daily.IsMonday = daily.IsTuesday = daily.IsWednesday = daily.IsThursday = daily.IsFriday = daily.IsSaturday = false;
            // Sets the weekday flag by reflection, using the DayOfWeek name, for example
            // "IsFriday".
            typeof(DailySchedule).GetProperty("Is" + start.AddDays(9).DayOfWeek).SetValue(daily, true);
            // Slots fall at start's clock time, one hour before now: start+7 is today and already
            // passed, start+8 is tomorrow and not ticked, so the run is start+9.
            Assert.Equal(start.AddDays(9), daily.GetNextRunTime());

            var weekly = Make<WeeklySchedule>(start);
            // The cast relies on ScheduleDay numbering matching DayOfWeek.
            weekly.IsScheduledDay = (ScheduleDay)start.AddDays(9).DayOfWeek;
            Assert.Equal(start.AddDays(9), weekly.GetNextRunTime());

            DateTime firstOfMonth = new DateTime(now.Year, now.Month, 1);
            var monthly = Make<MonthlySchedule>(firstOfMonth.AddMonths(-2));
            // A start on the first of the month two months back gives a next run on the first of
            // next month.
            Assert.Equal(firstOfMonth.AddMonths(1), monthly.GetNextRunTime());
        }

        [Fact]
        public void OnceRunsAtStartUntilPassedAndNeverWhenDisabled()
        {
            DateTime now = NowInZone();
            // A one-off with a future start runs at its start.
            Assert.Equal(now.AddHours(2), Make<WeeklySchedule>(now.AddHours(2), false).GetNextRunTime());
            // A one-off whose start has passed gives DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, Make<HourlySchedule>(now.AddHours(-1), false).GetNextRunTime());

            var disabled = Make<MinutelySchedule>(now.AddHours(2));
            disabled.Enabled = false;
            // A disabled schedule gives DateTime.MinValue even with a future start.
            Assert.Equal(DateTime.MinValue, disabled.GetNextRunTime());
        }

        [Theory]
        [InlineData(typeof(MinutelySchedule))]
        [InlineData(typeof(HourlySchedule))]
        [InlineData(typeof(DailySchedule))]
        [InlineData(typeof(WeeklySchedule))]
        [InlineData(typeof(MonthlySchedule))]
        public void SchedulerRaisesTriggerWhenDue(Type kind)
        {
            // Keep the due minute from ending before the first poll.
            while (DateTime.UtcNow.Second >= 57)
                Thread.Sleep(200);

            var schedule = (Schedule)Activator.CreateInstance(kind);
            schedule.StartTime = NowInZone();
            schedule.Enabled = schedule.IsRecurring = true;
            schedule.TaskId = "job-1";
            schedule.Timezone.TimeZoneId = Zone;
            // A weekly schedule only fires on its scheduled day, so it is set to today.
            if (schedule is WeeklySchedule weekly)
                weekly.IsScheduledDay = (ScheduleDay)schedule.StartTime.DayOfWeek;

            using (var fired = new ManualResetEventSlim())
            {
                string id = null;
                schedule.OnScheduleTriggered += e => { id = e.TriggeredId; fired.Set(); };
                schedule.StartScheduler();
                try
                {
                    // Three seconds of waiting plus the wait for second 57 keep the poll inside
                    // the due minute.
                    Assert.True(fired.Wait(TimeSpan.FromSeconds(3)));
                    Assert.Equal("job-1", id);
                }
                finally
                {
                    // Dispose stops the scheduler, even if an assertion failed.
                    schedule.Dispose();
                }
            }
        }
    }
}
