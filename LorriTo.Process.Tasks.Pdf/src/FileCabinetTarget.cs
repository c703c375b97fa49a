/*
 * Holds the settings for exporting to another file cabinet: the source and destination connection
 * ids, the store dialog, the destination cabinet and the mappings between source and destination
 * fields. These are data-contract members, so they go with the task configuration when it is
 * serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Dialogs;
using LorriTo.Process.Tasks.Configurations.Properties;
using LorriTo.Process.Tasks.Pdf.Concrete;

namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    public class FileCabinetTarget : TargetBase
    {
        /// <summary>
        /// Marks the target as a file cabinet and starts with an empty mapping list, so callers can
        /// add to FieldMappings without a null check. Chunked upload is off by default.
        /// </summary>
        public FileCabinetTarget()
        {
            TargetDefined = TargetType.FileCabinet;
            FieldMappings = new List<CrossFieldMapping>();
            AlwaysChunkUpload = false;
        }

        [DataMember]
        public string SourceConnectionId { get; set; }

        [DataMember]
        public string DestinationConnectionId { get; set; }

        [DataMember]
        public CustomDialog StoreDialog { get; set; }

        /// <summary>
        /// Required in the task's property metadata; the export needs a destination cabinet.
        /// </summary>
        [DataMember]
        [TaskProperty("Destination File cabinet", PropertyValueType.List_Int, "The destination file cabinet for exporting.", Required=true)]
        public FileCabinet DestinationFileCabinet { get; set; }

        [DataMember]
        public List<CrossFieldMapping> FieldMappings { get; set; }

        [DataMember]
        public bool AlwaysChunkUpload { get; set; }
    }
}
