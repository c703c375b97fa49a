/*
 * Describes file cabinets, the custom dialogs tied to a cabinet by CabinetId and CabinetName, and
 * the fields shown on a dialog, as plain property bags. Each class is marked both [Serializable]
 * and [DataContract], so it can go through binary or data-contract serialization. In data-contract
 * serialization, only the [DataMember] properties are written.
 */
using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorriTo.Process.Tasks.Pdf.Concrete
{
    [Serializable]
    [DataContract]
    public class FileCabinet
    {
        public FileCabinet()
        {
            // Neither BinaryFormatter nor DataContractSerializer runs this constructor when it
            // rebuilds an object. The empty list is therefore only guaranteed for instances
            // created with new. A deserialized FileCabinet whose data lacks Fields ends up with
            // Fields null.
            Fields = new List<CabinetField>();
        }

        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public bool AddIndexEntriesUpperCase { get; set; }
        [DataMember]
        public bool Usable { get; set; }
        [DataMember]
        public List<CabinetField> Fields { get; set; }
    }

    [Serializable]
    [DataContract]
    public class CustomDialog
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string AssignedDialogId { get; set; }
        [DataMember]
        public string CabinetId { get; set; }
        [DataMember]
        public string CabinetName { get; set; }
        [DataMember]
        public string Color { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public bool IsDefault { get; set; }
        [DataMember]
        public DialogTypes Type { get; set; }
    }

    [Serializable]
    [DataContract]
    public class DialogField : IField
    {
        [DataMember]
        public string DbName { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public FieldType FieldType { get; set; }
        [DataMember]
        public int Length { get; set; }
        [DataMember]
        public bool ReadOnly { get; set; }
        [DataMember]
        public bool Visible { get; set; }
    }
}
