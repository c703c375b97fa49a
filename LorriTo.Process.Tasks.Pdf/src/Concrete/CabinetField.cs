using PrisaTor.DocuWare.Api;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System;
using System.Runtime.Serialization;

namespace LorriTo.Process.Tasks.Pdf.Concrete
{
    /// <summary>
    /// Only members marked DataMember are written by the data contract serializer, and no
    /// constructor runs when an instance is read back.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CabinetField : IField
    {
        [DataMember]
        public string DbName { get; set; }
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public FieldType FieldType { get; set; }
        [DataMember]
        public string FixedEntry { get; set; }
        [DataMember]
        public int Length { get; set; }
        [DataMember]
        public bool NotEmpty { get; set; }
        [DataMember]
        public FieldScope Scope { get; set; }
        [DataMember]
        public bool UseAsDocumentName { get; set; }
    }

    /// <summary>
    /// Pairs a source field with a destination field; nothing here sets either side, so both can be
    /// null.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CrossFieldMapping
    {
        [DataMember]
        public CabinetField SourceField { get; set; }
        [DataMember]
        public CabinetField DestinationField { get; set; }
    }

    /// <summary>
    /// Same field data plus a Position; as a subclass it needs to be a known type wherever a
    /// CabinetField is declared.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OrderedCabinetField : CabinetField
    {
        [DataMember]
        public int Position { get; set; }
    }

}
