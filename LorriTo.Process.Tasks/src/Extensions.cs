using System;
using System.IO;
using System.Linq;
using System.Security.Principal;

namespace LorriTo.Process.Tasks.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// True when the drive holding the file has at least minimumBytes free (1 MB by default).
        /// </summary>
        public static bool HasAvailableDriveSpace(this FileInfo file, long minimumBytes = 1024 * 1024)
        {
            return new DriveInfo(Path.GetPathRoot(file.FullName)).AvailableFreeSpace >= minimumBytes;
        }

        /// <summary>
        /// True when the account belongs to the local Administrators group, elevated or not. Mono
        /// lists no group claims; there the role check (root) decides.
        /// </summary>
        public static bool IsAdministrator(this WindowsIdentity identity)
        {
            var admins = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            return identity.Claims.Any(c => c.Value == admins.Value) || identity.IsElevatedAdministrator();
        }

        /// <summary>
        /// True when the process runs with the administrator role in force (elevated under UAC).
        /// </summary>
        public static bool IsElevatedAdministrator(this WindowsIdentity identity)
        {
            return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
