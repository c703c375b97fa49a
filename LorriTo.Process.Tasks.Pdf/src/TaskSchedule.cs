/*
 * An empty data-contract type with no members, so it serializes without data.
 */
using System.Runtime.Serialization;

namespace LorriTo.Process.Tasks.Pdf
{
    [DataContract]
    public class TaskSchedule
    {
        public TaskSchedule ()
        {

        }
    }
}
