using System;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using LorriTo.Process.Tasks.Pdf.Service;

namespace LorriTo.Process.Server.Service
{
    /// <summary>
    /// The Windows service that hosts the PDF process engine. Started with "--console" it runs the
    /// same host in the console until Enter or Ctrl+C.
    /// </summary>
    public class ProcessServerService : ServiceBase
    {
        private PdfServiceHost _host;

        public ProcessServerService()
        {
            ServiceName = "LorriTo Process Server Service";
        }

        protected override void OnStart(string[] args)
        {
            // The settings file keeps its namespaces, as the Server Manager writes them.
            VelriLix.Serialization.Convertor.Settings.StripXmlNameSpaces = false;
            _host = new PdfServiceHost();
        }

        protected override void OnStop()
        {
            _host?.Dispose();
            _host = null;
        }

        public static void Main(string[] args)
        {
            if (!args.Contains("--console"))
            {
                Run(new ProcessServerService());
                return;
            }

            var service = new ProcessServerService();
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            // Mono raises CancelKeyPress only when the console is a terminal; Ctrl+C (SIGINT) from
            // the process that started this one reaches it through Mono.Posix's UnixSignal.
            Type unixSignalType = Type.GetType("Mono.Unix.UnixSignal, Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
            if (unixSignalType != null)
            {
                var sigint = (WaitHandle)Activator.CreateInstance(unixSignalType, Enum.Parse(unixSignalType.Assembly.GetType("Mono.Unix.Native.Signum"), "SIGINT"));
                new Thread(() => { if (sigint.WaitOne()) stop.Set(); }) { IsBackground = true }.Start();
            }
            new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
            service.OnStart(args);
            Console.WriteLine($"{service.ServiceName} is running; press Enter or Ctrl+C to stop.");
            stop.WaitOne();
            service.OnStop();
        }
    }
}
