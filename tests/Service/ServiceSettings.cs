using System;
using System.IO;
using LorriTo.Process.Tasks.Pdf;

namespace Tests.Service
{
    /// <summary>
    /// The process service's settings file, written for a test with namespaces kept (as the
    /// programs keep them) and restored afterwards.
    /// </summary>
    public sealed class ServiceSettings : IDisposable
    {
        /// <summary>
        /// This is a fixed machine-wide path, so tests that write it must not run in parallel.
        /// </summary>
        public static FileInfo File => new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DwAddons\Process Server\Process.Server.settings");

        /// <summary>
        /// GetTempFileName creates an empty file. A zero length in Dispose therefore means no
        /// settings file existed before.
        /// </summary>
        readonly string backup = Path.GetTempFileName();
        readonly bool strip = VelriLix.Serialization.Convertor.Settings.StripXmlNameSpaces;

        public ServiceSettings(PdfTaskConfigurations configs)
        {
            if (File.Exists)
                File.CopyTo(backup, true);
            // This is set before saving so the file keeps its namespaces. Dispose restores the
            // earlier value.
            VelriLix.Serialization.Convertor.Settings.StripXmlNameSpaces = false;
            PdfTaskConfigurations.SaveConfigurationsToCache(configs, File);
        }

        public void Dispose()
        {
            // Dispose either restores the earlier file or deletes the one written when there was
            // none.
            if (new FileInfo(backup).Length > 0)
                System.IO.File.Copy(backup, File.FullName, true);
            else
                File.Delete();
            System.IO.File.Delete(backup);
            VelriLix.Serialization.Convertor.Settings.StripXmlNameSpaces = strip;
        }
    }
}
