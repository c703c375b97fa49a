using System;
using System.Runtime.Serialization;
using LorriTo.Process.Tasks;

namespace PrisaTor.IPC.Tasks
{
    public class TaskCompletionEventArgs : EventArgs
    {
        /// <summary>
        /// error is optional and defaults to null.
        /// </summary>
        public TaskCompletionEventArgs(ProcessTask task, TaskCompletionStatus status, Exception error = null)
        {
            CompletedTask = task;
            CompletionStatus = status;
            Error = error;
        }

        public ProcessTask CompletedTask { get; }

        public TaskCompletionStatus CompletionStatus { get; }

        public Exception Error { get; }
    }

    /// <summary>
    /// Progress of a job: Current of Total with the action under way.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Nothing checks that Current stays within 0..Total.
        /// </summary>
        [DataMember]
        public int Current { get; set; }

        [DataMember]
        public int Total { get; set; }

        [DataMember]
        public string CurrentActionText { get; set; }

        [DataMember]
        public string JobId { get; set; }

        /// <summary>
        /// Serialized as an object, so its runtime type must be a known type of the serializer or
        /// the message cannot be written.
        /// </summary>
        [DataMember]
        public object Sender { get; set; }

        [DataMember]
        public string Title { get; set; }
    }

    /// <summary>
    /// Arguments of a client's connect request.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProcessEventArgs : EventArgs
    {
    }
}
