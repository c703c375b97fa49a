/*
 * Outcome of an encryption operation; None is the default before any result is set.
 */
namespace PrisaTor.Security.Encryption
{
    public enum EncryptorStatus
    {
        None,
        Failed,
        Success
    }
}
