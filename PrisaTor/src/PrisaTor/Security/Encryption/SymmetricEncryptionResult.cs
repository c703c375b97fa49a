/*
 * Carries the status, output text and reason of a symmetric encryption call, built from a value, a
 * status, or a caught SymmetricEncryptionException.
 */
namespace PrisaTor.Security.Encryption
{
    public class SymmetricEncryptionResult
    {
        public EncryptorStatus Status { get; set; }
        public string Result { get; set; }
        public string Reason { get; set; }

        public SymmetricEncryptionResult()
        {
            Reason = "";
            Status = EncryptorStatus.None;
            Result = string.Empty;
        }

        public SymmetricEncryptionResult(EncryptorStatus status):this() 
        {
            Status = status;
        }
        /// <summary>
        /// Only non-blank text sets Success; null or whitespace keeps None but is still stored.
        /// </summary>
        public SymmetricEncryptionResult(string result):this() 
        {
            if (!string.IsNullOrWhiteSpace(result))
            {
                Status = EncryptorStatus.Success;
            }
            Result = result;
        }

        /// <summary>
        /// Does not chain to the default constructor, so Reason stays null.
        /// </summary>
        public SymmetricEncryptionResult(string result, EncryptorStatus status) 
        {
            Status = status;
            Result = result;
        }

        /// <summary>
        /// Maps a caught exception's status, destination value and message into a result.
        /// </summary>
        public SymmetricEncryptionResult(SymmetricEncryptionException ex) 
        {
            Status = ex.Status;
            Result = ex.DestinationValue;
            Reason = ex.Message;
        }

    }
}
