/*
 * Holds a license token as a constant visible only inside this assembly.
 */
namespace PrisaTor.Security
{
    internal static class KcLicenseKey
    {
        internal const string Token = "LICENSE_TOKEN_PLACEHOLDER";
    }
}
