using PrisaTor.IPC.Tasks;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LorriTo.Process.Tasks.Pdf.Processors
{
    public delegate void ProgressDelegate(ProgressEventArgs e);

    public delegate void LogDelegate(string message);

    /// <summary>
    /// Runs a configuration's query and delivers the documents to its target.
    /// </summary>
    public interface IProcessorForTarget
    {
        event ProgressDelegate Progress;
        event LogDelegate Log;

        IProcessorForTarget Init(List<Connectivity> connections, PdfTaskConfiguration config, CancellationToken externalToken, CancellationToken internalToken);

        Task Run();
    }
}
