using System;
using System.Runtime.Serialization;

namespace LorriTo.Process.Tasks
{
    /// <summary>
    /// Base of every task configuration: the identity, name and run state a task host keeps for it.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class ITaskConfiguration
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Set while the configuration waits in a queue, to drop it there instead of running it.
        /// </summary>
        [DataMember]
        public bool IsCanceled { get; set; }
    }

    /// <summary>
    /// How a task run ended. Completed is the same value as Successful.
    /// </summary>
    [DataContract]
    public enum TaskCompletionStatus
    {
        [EnumMember]
        Successful,
        [EnumMember]
        Failure,
        [EnumMember]
        Cancelled,
        Completed = Successful
    }
}
