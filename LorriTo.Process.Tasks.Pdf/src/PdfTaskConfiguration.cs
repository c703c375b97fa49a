/*
 * Defines one PDF export task: which connection to read from, where the files go, and when the
 * task runs. The attribute registers the task's id and display text for the task framework.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LorriTo.Process.Tasks.Configurations;
using LorriTo.Process.Tasks.Configurations.Properties;
using LorriTo.Process.Tasks.Pdf.Scheduling;

namespace LorriTo.Process.Tasks.Pdf
{
  [TaskConfiguration(
    DisplayName = "Pdf export task"
    , Description = "Exports documents as pdf files, with optional configurations."
    , Id = "LorriTo.Process.Tasks.Pdf.PdfTask"
    , Version = "6.42.334.1022"
    )]
  [Serializable]
  [DataContract]
  public class PdfTaskConfiguration : ITaskConfiguration
  {
    #region Constructors

    /// <summary>
    /// Each new configuration gets a new GUID string as its Id, so two instances never share an id;
    /// the name starts empty.
    /// </summary>
    public PdfTaskConfiguration()
    {
      Id = Guid.NewGuid().ToString();
      base.Name = string.Empty;
    }

    #endregion

    [DataMember]
    [TaskProperty("Connection", PropertyValueType.List_String, "Connection and authentication settings", Required=true)]
    [XmlElement]
    public string ConnectionId { get; set; }

    /// <summary>
    /// Holds any target subtype (folder, server, file cabinet or printer), and that type decides
    /// how the export is carried out.
    /// </summary>
    [DataMember]
    [TaskProperty("Target", PropertyValueType.List_String, "Target for export.", Required=true)]
    public TargetBase Target { get; set; }

    [DataMember]
    public Schedule Scheduled { get; set; }

  }
}
