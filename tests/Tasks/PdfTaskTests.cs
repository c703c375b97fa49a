using System.Collections.Generic;
using LorriTo.Process.Tasks;
using LorriTo.Process.Tasks.Pdf;
using PrisaTor.IPC.Tasks;
using Xunit;

namespace Tests.Tasks
{
    public class PdfTaskTests
    {
        [Fact]
        public void RunWithoutTargetOrConnectionReportsFailure()
        {
            // No target and no connections.
            var config = new PdfTaskConfiguration { Name = "No target" };
            using (var task = new PdfTask(config))
            {
                TaskCompletionEventArgs done = null;
                task.ExecuteTask(e => done = e, new List<Connectivity>());
                // The completion args point back to the task that ran.
                Assert.Same(task, done.CompletedTask);
                Assert.Equal(TaskCompletionStatus.Failure, done.CompletionStatus);

                // With a target but no connection, the processor factory refuses the run.
                config.Target = new FileFolderTarget();
                // The same instance is reused with a target now set.
                task.ExecuteTask(e => done = e, new List<Connectivity>());
                Assert.Equal(TaskCompletionStatus.Failure, done.CompletionStatus);
                Assert.Contains("No connections", done.Error.Message);
            }
        }
    }
}
