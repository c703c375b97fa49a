using System;
using System.Collections.Generic;
using System.Linq;

namespace LorriTo.Process.Tasks.Pdf.FileSystem
{
    /// <summary>
    /// Outcome of a lock request: the names held when it succeeded, or why it failed.
    /// </summary>
    public class AquireLockResult
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public string[] Names { get; set; }
    }

    /// <summary>
    /// Process-wide register of output file names being written, so concurrent jobs and rows never
    /// pick the same name.
    /// </summary>
    public static class ActiveFileNameLockingService
    {
        private static readonly HashSet<string> Locked = new HashSet<string>();

        /// <summary>
        /// Runs resolve with a function that locks a set of names at once: all of them, or none when
        /// any is already held. The result resolve returns is passed on to ReleaseLock later.
        /// </summary>
        public static AquireLockResult WaitAndAquireLock(Func<Func<string[], AquireLockResult>, AquireLockResult> resolve)
        {
            return resolve(TryLock);
        }

        private static AquireLockResult TryLock(string[] names)
        {
            lock (Locked)
            {
                var held = names.Where(Locked.Contains).ToArray();
                if (held.Length > 0)
                {
                    return new AquireLockResult { Success = false, Message = $"File name locked by another process: {string.Join(",", held)}", Names = new string[0] };
                }
                foreach (var name in names)
                {
                    Locked.Add(name);
                }
                return new AquireLockResult { Success = true, Message = "Lock acquired", Names = names };
            }
        }

        public static void ReleaseLock(AquireLockResult result)
        {
            if (result?.Names == null)
                return;
            lock (Locked)
            {
                foreach (var name in result.Names)
                {
                    Locked.Remove(name);
                }
            }
        }
    }
}
