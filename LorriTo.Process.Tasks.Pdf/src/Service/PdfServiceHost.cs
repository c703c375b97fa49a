using System;
using System.Configuration;
using PrisaTor.IPC;
using LorriTo.Process.Tasks.Pdf.Contracts;
using LorriTo.Process.Tasks.Pdf.Service.Workflow;

namespace LorriTo.Process.Tasks.Pdf.Service
{
    /// <summary>
    /// Runs the process engine behind the service contract, listening on 127.0.0.1 at the port of
    /// the ServicePort setting.
    /// </summary>
    public class PdfServiceHost : IDisposable
    {
        private readonly ServiceListener _listener;
        private readonly ProcessEngine _engine;

        public PdfServiceHost()
        {
            HostedContract = new PdfServiceContract();
            // int.Parse throws when ServicePort is missing or not an integer, so the host cannot
            // be built without a valid port.
            _listener = new ServiceListener(int.Parse(ConfigurationManager.AppSettings["ServicePort"]), PdfServiceContract.KnownTypes, HostedContract.Dispatch);
            // The listener is started only after the contract has its callback proxy and the
            // engine exists, so the first dispatched call finds both in place.
            HostedContract.CallbackProxy = new CallbackProxy(_listener);
            _engine = new ProcessEngine(this);
            _listener.Start();
        }

        public PdfServiceContract HostedContract { get; }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            // A second Dispose does nothing.
            if (IsDisposed)
                return;
            // The listener goes first, so no new call reaches the engine or contract while they
            // are being disposed.
            _listener.Dispose();
            _engine.Dispose();
            HostedContract.Dispose();
            IsDisposed = true;
        }
    }
}
