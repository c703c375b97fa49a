/*
 * Holds the interval and operation name for a document lock, and its preset methods fill both,
 * always naming the operation with the fixed agent name so every lock this code takes or releases
 * carries the same label.
 */
using io = System.IO;
using dspc = DocuWare.Platform.ServerClient;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;

namespace PrisaTor.DocuWare.Api.REST.Organizations.FileCabinets.Documents
{
    public class lockinfo : ILockInfo
    {
        public readonly string documentlockname = "PrisaTor.DocuWare.Api RestAgent";

        public lockinfo()
        {

        }
        public string Interval { get; set; }
        public string Operation { get; set; }

        public void DefaultFor20SecLock()
        {
            Interval = "00:00:20";
            Operation = documentlockname;
        }

        /// <summary>
        /// The release preset sends a zero interval, while the operation name stays the same as
        /// when locking.
        /// </summary>
        public void DefaultForReleaseLock()
        {
            Interval = "00:00:00";
            Operation = documentlockname;
        }

        public void DefaultOperationForCustomInterval(string interval)
        {
            Interval = interval;
            Operation = documentlockname;
        }
    }
}
