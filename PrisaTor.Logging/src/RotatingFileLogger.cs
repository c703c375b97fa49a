using System;
using System.IO;

namespace PrisaTor.Logging
{
    /// <summary>
    /// Writes lines to the file its settings name. With daily rotation, a file last written on an
    /// earlier day is renamed to name_yyyyMMdd.ext and a new one is started; rotated files older
    /// than PurgeRotatedAfterXDays are deleted when AutoPurgeRotated is set.
    /// </summary>
    public class RotatingFileLogger : IDisposable
    {
        private readonly object _sync = new object();

        public Logsettings Settings { get; set; } = new Logsettings();

        public bool IsDisposed { get; private set; }

        public void WriteLine(string message)
        {
            // Logging never throws for a disposed or unconfigured logger; the line is just
            // dropped.
            if (IsDisposed || Settings == null || Settings.LogMethod == PreferredLogMethod.None || string.IsNullOrWhiteSpace(Settings.LogName))
                return;
            // The lock orders rotation and append within this instance only; other instances
            // writing the same file are not covered.
            lock (_sync)
            {
                string folder = Settings.LogBasePath ?? string.Empty;
                // An empty base path writes relative to the current directory; CreateDirectory is
                // skipped because it rejects an empty path.
                if (folder.Length > 0)
                    Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, Settings.LogName);
                if (Settings.RotationMode == LogRotationMode.Daily)
                    Rotate(folder, path);
                File.AppendAllText(path, Stamp() + message + Environment.NewLine);
            }
        }

        private void Rotate(string folder, string path)
        {
            // This goes by the file's last write date. A log last written yesterday is renamed
            // with yesterday's yyyyMMdd on today's first write.
            if (File.Exists(path) && File.GetLastWriteTime(path).Date < DateTime.Now.Date)
            {
                string rotated = Path.Combine(folder, $"{Path.GetFileNameWithoutExtension(path)}_{File.GetLastWriteTime(path):yyyyMMdd}{Path.GetExtension(path)}");
                // File.Move throws if the target exists, so a second rotation for the same day
                // replaces the earlier file.
                if (File.Exists(rotated))
                    File.Delete(rotated);
                File.Move(path, rotated);
            }
            if (Settings.AutoPurgeRotated)
            {
                // GetFiles rejects an empty path, hence ".". This runs on every write under daily
                // rotation.
                foreach (string old in Directory.GetFiles(folder.Length > 0 ? folder : ".", $"{Path.GetFileNameWithoutExtension(path)}_*{Path.GetExtension(path)}"))
                {
                    // This compares by last write time. With 7, rotated files last written over
                    // seven days ago are deleted; with 0, all older ones are.
                    if (File.GetLastWriteTime(old) < DateTime.Now.AddDays(-Settings.PurgeRotatedAfterXDays))
                        File.Delete(old);
                }
            }
        }

        private string Stamp()
        {
            switch (Settings.AppendDateTimeStamp)
            {
                case DateTimeMode.ShortTime: return DateTime.Now.ToShortTimeString() + " ";
                case DateTimeMode.ShortDate: return DateTime.Now.ToShortDateString() + " ";
                case DateTimeMode.Long: return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " ";
                case DateTimeMode.LongTimeZone: return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff zzz") + " ";
                default: return string.Empty;
            }
        }

        public void Dispose()
        {
            // Only a flag: each write opens and closes the file, so nothing is held.
            IsDisposed = true;
        }
    }
}
