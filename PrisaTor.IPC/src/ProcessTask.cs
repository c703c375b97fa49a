using System;
using System.Threading;
using System.Threading.Tasks;
using LorriTo.Process.Tasks;

namespace PrisaTor.IPC.Tasks
{
    /// <summary>
    /// Receives the result of a task run.
    /// </summary>
    public delegate void TaskInvokation(TaskCompletionEventArgs e);

    public delegate void ProgressEventHandler(ProgressEventArgs e);

    /// <summary>
    /// A unit of work run for a configuration, synchronously or as a Task, reporting its end
    /// through a TaskInvokation callback.
    /// </summary>
    public abstract class ProcessTask : IDisposable
    {
        protected ProcessTask(ITaskConfiguration configuration)
        {
            Configuration = configuration;
            Id = Guid.NewGuid().ToString();
        }

        public string Id { get; protected set; }

        public ITaskConfiguration Configuration { get; }

        /// <summary>
        /// The callback of the current run.
        /// </summary>
        protected TaskInvokation OnCompletion { get; set; }

        public abstract void ExecuteTask(params object[] parameters);

        public abstract void ExecuteTask(TaskInvokation oncompleted, params object[] parameters);

        public abstract Task ExecuteTaskAsync(params object[] parameters);

        public abstract Task ExecuteTaskAsync(TaskInvokation oncompleted, params object[] parameters);

        public abstract Task ExecuteTaskAsync(CancellationToken canceltoken, params object[] parameters);

        public abstract Task ExecuteTaskAsync(TaskInvokation oncompleted, CancellationToken canceltoken, params object[] parameters);

        public abstract void Cancel();

        public abstract void Dispose();
    }
}
