/*
 * Holds one PdfTask, its cancellation source and the Task running it, so one Cancel call stops
 * both the token and the PdfTask.
 */
using System.Threading;
using System.Threading.Tasks;

namespace LorriTo.Process.Tasks.Pdf.Service.Workflow
{
    internal class ProcessingTask
    {
        public CancellationTokenSource AssignedTokenSource;

        public PdfTask ProcessingPdfTask;

        /// <summary>
        /// The constructor does not set this field, so it stays null until the owner assigns it.
        /// </summary>
        public Task RunningTask;

        public ProcessingTask(PdfTask p, CancellationTokenSource ts)
        {
            this.ProcessingPdfTask = p;
            this.AssignedTokenSource = ts;
        }

        public void Cancel()
        {
            // Each step is skipped when its object is null, and the token source is cancelled
            // before the PdfTask.
            if (this.AssignedTokenSource != null)
            {
                this.AssignedTokenSource.Cancel();
            }
            if (this.ProcessingPdfTask != null)
            {
                this.ProcessingPdfTask.Cancel();
            }
        }
    }
}
