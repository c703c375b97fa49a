/*
 * Keeps the list of connections and PDF task configurations and saves it as XML to a cache file.
 * Load and save share one static lock, so within the process a read never overlaps a write. Merge
 * copies an edited configuration onto an existing one and keeps the existing Id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using VelriLix.Serialization.Convertor;
using LorriTo.Process.Tasks.Extensions;
using LorriTo.Process.Tasks.Pdf.Concrete;

namespace LorriTo.Process.Tasks.Pdf
{
  public static class PdfConfigurationExtensions
  {
    /// <summary>
    /// Id is not copied, so e keeps its identity while taking the other settings; IsCanceled is
    /// always reset to false instead of being copied.
    /// </summary>
    public static void Merge(this PdfTaskConfiguration e, PdfTaskConfiguration merging)
    {
      e.ConnectionId = merging.ConnectionId;
      e.IsCanceled = false;
      e.IsEnabled = merging.IsEnabled;
      e.Name = merging.Name;
      e.Scheduled = merging.Scheduled;
      e.Target = merging.Target;
    }
  }

  [Serializable]
  [DataContract]
  public class PdfTaskConfigurations
  {
    /// <summary>
    /// Static, so every instance and both static methods in the process share the same lock.
    /// </summary>
    private static readonly System.Object FileLocker = new object();

    #region Constructors

    public PdfTaskConfigurations()
    {
      Connections = new List<Connectivity>();
      Configurations = new List<PdfTaskConfiguration>();
    }

    #endregion

    [DataMember]
    public List<Connectivity> Connections { get; set; }

    [DataMember]
    public List<PdfTaskConfiguration> Configurations { get; set; }

    /// <summary>
    /// A missing file, or one that is empty or holds only whitespace, gives a new empty set with
    /// empty lists rather than null.
    /// </summary>
    public static PdfTaskConfigurations LoadConfigurationsFromCache(FileInfo source)
    {
      lock (FileLocker)
      {
        if (source.Exists)
        {
          string output = string.Empty;
          using (StreamReader sr = new StreamReader(source.FullName))
          {
            output = sr.ReadToEnd();
          }

          if (!string.IsNullOrWhiteSpace(output))
          {
            return Translate.FromXml<PdfTaskConfigurations>(output);
          }
        }

        return new PdfTaskConfigurations();
      }
    }

    /// <summary>
    /// Overwrites the whole file with the serialized XML; the drive space check comes before the
    /// directory is created, so a full drive leaves nothing on disk and throws.
    /// </summary>
    public static void SaveConfigurationsToCache(PdfTaskConfigurations e, FileInfo source)
    {
      lock (FileLocker)
      {
        if (!source.HasAvailableDriveSpace())
        {
          throw new Exception("Could not save file due to insufficient drive space.");
        }

        if (!source.Directory.Exists)
        {
          source.Directory.Create();
        }

        string cache = Translate.ToXml(e);

        // When serialization gives a blank string nothing is written and any existing cache file
        // stays as it was.
        if (!string.IsNullOrWhiteSpace(cache))
        {
          using (StreamWriter sw = new StreamWriter(source.FullName, false))
          {
            sw.WriteLine(cache);
            return;
          }
        }
      }
    }
  }
}
