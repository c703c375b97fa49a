/*
 * Extends the folder target for export to a server, keeping the inherited folder, file naming and
 * index file settings and adding the id of the server connection to use.
 */
using System;
using System.Runtime.Serialization;
using LorriTo.Process.Tasks.Configurations;
using LorriTo.Process.Tasks.Configurations.Properties;
using System.Xml.Serialization;

namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    public class FtpTarget : FileFolderTarget
    {
        public FtpTarget()
        {
            TargetDefined = TargetType.Ftp;
        }

        /// <summary>
        /// Kept as a data member so that older serialized configurations still load; using it only
        /// raises a compiler warning, not an error.
        /// </summary>
        [Obsolete("This piece has been moved to the Connectivity.cs object", false)]
        [DataMember]
        public FileTransferMode Mode { get; set; }

        [DataMember]
        public string ServerConnectionId { get; set; }
    }
}
