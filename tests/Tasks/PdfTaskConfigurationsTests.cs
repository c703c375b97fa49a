using System;
using System.IO;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Scheduling;
using Xunit;

namespace Tests.Tasks
{
    // Shares VelriLix Settings with other serialization tests.
    [Collection("VelriLix.Settings")]
    public class PdfTaskConfigurationsTests
    {
        [Fact]
        public void SavesAndLoadsWithPasswordsEncrypted()
        {
            // The programs write with namespaces.
            bool strip = VelriLix.Serialization.Convertor.Settings.StripXmlNameSpaces;
            VelriLix.Serialization.Convertor.Settings.StripXmlNameSpaces = false;
            // The random folder does not exist beforehand, so saving must create it; cleanup
            // deletes it with its contents.
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Process.Server.settings"));
            try
            {
                var configs = new PdfTaskConfigurations();
                var connection = new Connectivity { Name = "Archive", UserName = "admin", Password = "S3cret!pw", Uri = "http://127.0.0.1:9/DocuWare/Platform" };
                connection.Proxy.Password = "Pr0xy!pw";
                configs.Connections.Add(connection);
                var weekly = new WeeklySchedule { Enabled = true, IsRecurring = true, IsScheduledDay = ScheduleDay.Friday };
                var config = new PdfTaskConfiguration { Name = "Nightly export", ConnectionId = connection.ConnectionId, Target = new FtpTarget(), Scheduled = weekly };
                configs.Configurations.Add(config);

                PdfTaskConfigurations.SaveConfigurationsToCache(configs, file);

                string saved = File.ReadAllText(file.FullName);
                // Neither password may appear in plain text in the file.
                Assert.DoesNotContain("S3cret!pw", saved);
                Assert.DoesNotContain("Pr0xy!pw", saved);

                var loaded = PdfTaskConfigurations.LoadConfigurationsFromCache(file);
                var c = Assert.Single(loaded.Connections);
                // Loading gives back the original value through GetDecryptedValue.
                Assert.Equal("S3cret!pw", c.Password.GetDecryptedValue());
                Assert.Equal("Pr0xy!pw", c.Proxy.Password.GetDecryptedValue());
                var t = Assert.Single(loaded.Configurations);
                Assert.Equal(config.Id, t.Id);
                Assert.Equal("Nightly export", t.Name);
                Assert.IsType<FtpTarget>(t.Target);
                var s = Assert.IsType<WeeklySchedule>(t.Scheduled);
                Assert.Equal(ScheduleDay.Friday, s.IsScheduledDay);
                // The schedule's time zone survives the round trip.
                Assert.Equal(weekly.Timezone.TimeZoneId, s.Timezone.TimeZoneId);

                // A missing file gives empty lists.
                Assert.Empty(PdfTaskConfigurations.LoadConfigurationsFromCache(new FileInfo(file.FullName + ".none")).Configurations);
            }
            finally
            {
                VelriLix.Serialization.Convertor.Settings.StripXmlNameSpaces = strip;
                if (file.Directory.Exists)
                    file.Directory.Delete(true);
            }
        }
    }
}
