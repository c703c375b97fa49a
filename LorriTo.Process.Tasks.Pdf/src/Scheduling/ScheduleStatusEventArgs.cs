/*
 * Declares the callback type for reporting schedule status, passing only the status arguments and
 * no sender.
 */
namespace LorriTo.Process.Tasks.Pdf.Scheduling
{
    public delegate void ScheduleStatusHandler(ScheduleStatusEventArgs e);
}
