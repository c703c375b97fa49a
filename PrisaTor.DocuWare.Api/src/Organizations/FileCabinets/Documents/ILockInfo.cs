namespace PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents
{
    /// <summary>
    /// Lock settings sent to the server when a document is locked.
    /// </summary>
    public interface ILockInfo
    {
        // culturally invariant format   e.g. 0000:00:20
        string Interval {get;set;}
        /// <summary>
        /// Operation and Interval are filled as a pair by the Default methods below.
        /// </summary>
        string Operation {get;set;}
        //Return lock
        void DefaultFor20SecLock();

        // Return release lock
        void DefaultForReleaseLock();

        // Custom interval
        void DefaultOperationForCustomInterval(string interval);
    }
}
