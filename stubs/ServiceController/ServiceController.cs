// Stand-in for System.ServiceProcess.ServiceController on machines without a Windows service
// control manager (Mono throws as soon as ServiceName is set). It controls the process service
// program on this machine: the ServiceProgram setting names its exe, Start runs it with mono in
// console mode, Status is read from the running process, Stop sends it Ctrl+C (SIGINT).
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    /// <summary>
    /// Thrown by WaitForStatus when the service does not reach the status in time.
    /// </summary>
    public class TimeoutException : SystemException
    {
        public TimeoutException(string message) : base(message) { }
    }

    public class ServiceController : ComponentModel.Component
    {
        private ServiceControllerStatus _status = ServiceControllerStatus.Stopped;

        public string ServiceName { get; set; }

        /// <summary>
        /// Invalid when the service program is not installed beside the settings' path.
        /// </summary>
        public SafeHandle ServiceHandle => new ProgramHandle(File.Exists(ProgramPath));

        public ServiceControllerStatus Status => _status;

        private static string ProgramPath => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ServiceProgram"] ?? ""));

        public void Refresh()
        {
            _status = FindProcess() == null ? ServiceControllerStatus.Stopped : ServiceControllerStatus.Running;
        }

        public void Start()
        {
            if (FindProcess() == null)
                Process.Start(new ProcessStartInfo("mono", $"\"{ProgramPath}\" --console") { UseShellExecute = false, RedirectStandardInput = true, WorkingDirectory = Path.GetDirectoryName(ProgramPath) });
        }

        public void Stop()
        {
            int? pid = FindProcess();
            if (pid != null)
                Process.Start("kill", $"-INT {pid}").WaitForExit();
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            var watch = Stopwatch.StartNew();
            for (Refresh(); _status != desiredStatus; Refresh())
            {
                if (desiredStatus == ServiceControllerStatus.StartPending || desiredStatus == ServiceControllerStatus.StopPending)
                    return;
                if (watch.Elapsed > timeout)
                    throw new TimeoutException($"{ServiceName} did not reach {desiredStatus}.");
                Threading.Thread.Sleep(200);
            }
        }

        /// <summary>
        /// The id of a running process whose command line names the service program.
        /// </summary>
        private static int? FindProcess()
        {
            string program = Path.GetFileName(ProgramPath);
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid))
                    continue;
                try
                {
                    if (File.ReadAllText(Path.Combine(dir, "cmdline")).Split('\0').Any(a => Path.GetFileName(a) == program))
                        return pid;
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            return null;
        }

        private sealed class ProgramHandle : SafeHandle
        {
            public ProgramHandle(bool valid) : base(IntPtr.Zero, true)
            {
                SetHandle(valid ? new IntPtr(1) : IntPtr.Zero);
            }

            public override bool IsInvalid => handle == IntPtr.Zero;

            protected override bool ReleaseHandle() => true;
        }
    }
}
