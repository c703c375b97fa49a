using System;
using System.IO;
using PrisaTor.Logging;
using Xunit;

namespace Tests
{
    public class LoggingTests
    {
        [Fact]
        public void RotatingFileLoggerWritesRotatesAndPurges()
        {
            // A fresh folder per run, so leftover logs cannot disturb the rotation and purge
            // checks; it is removed in the finally block.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            var log = new RotatingFileLogger
            {
                Settings = new Logsettings
                {
                    RotationMode = LogRotationMode.Day,
                    AutoPurgeRotated = true,
                    PurgeRotatedAfterXDays = 30,
                    LogMethod = PreferredLogMethod.OptionalParameter,
                    LogName = "job.log",
                    LogBasePath = folder
                }
            };
            try
            {
                string active = Path.Combine(folder, "job.log");
                log.WriteLine("first");
                Assert.Equal("first" + Environment.NewLine, File.ReadAllText(active));

                // The file was last written yesterday: the next line starts a new file.
                DateTime yesterday = DateTime.Now.AddDays(-1);
                // Backdating the file stands in for a day change; the rotated name then carries
                // the old file's date, not today's.
                File.SetLastWriteTime(active, yesterday);
                log.WriteLine("second");
                string rotated = Path.Combine(folder, $"job_{yesterday:yyyyMMdd}.log");
                Assert.Equal("first" + Environment.NewLine, File.ReadAllText(rotated));
                Assert.Equal("second" + Environment.NewLine, File.ReadAllText(active));

                // A rotated file older than the purge days is deleted; a recent one stays.
                string old = Path.Combine(folder, "job_20000101.log");
                File.WriteAllText(old, "old");
                // 31 days is past PurgeRotatedAfterXDays of 30, so the next write should delete
                // it.
                File.SetLastWriteTime(old, DateTime.Now.AddDays(-31));
                log.WriteLine("third");
                Assert.False(File.Exists(old));
                Assert.True(File.Exists(rotated));

                // After Dispose, WriteLine must neither throw nor reach the file.
                log.Dispose();
                log.WriteLine("after dispose");
                Assert.DoesNotContain("after dispose", File.ReadAllText(active));
            }
            finally { Directory.Delete(folder, true); }
        }
    }
}
