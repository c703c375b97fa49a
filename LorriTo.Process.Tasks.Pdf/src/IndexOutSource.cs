using LorriTo.Process.Tasks.Pdf.Concrete;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LorriTo.Process.Tasks.Pdf
{
    /// <summary>
    /// Every concrete subclass must be registered with both XmlInclude and KnownType. Otherwise XML
    /// or data-contract deserialization of a List of this base type fails for that subclass.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlInclude(typeof(CsvOutSource))]
    [KnownType(typeof(CsvOutSource))]
    [XmlInclude(typeof(XmlOutSource))]
    [KnownType(typeof(XmlOutSource))]
    [XmlInclude(typeof(DWOutSource))]
    [KnownType(typeof(DWOutSource))]
    public  abstract class IndexOutSource
    {
        /// <summary>
        /// Builds a new index output source.
        /// </summary>
        public IndexOutSource()
        {
            // Subclasses override Outsourcetype, so this assignment goes to their setter; in
            // DWOutSource that setter ignores it.
            Outsourcetype = OutSourceType.None;
            // Starts with an empty field list rather than null, so callers can enumerate it
            // without a check. Deserialization can still replace it.
            OutPutFields = new List<OrderedCabinetField>();
            FileExtension = string.Empty;
        }

        /// <summary>
        /// Indicates if this outsource is enabled.
        /// </summary>
        [DataMember]
        public bool Enabled { get; set; }

        /// <summary>
        /// File etension to use for the new import file
        /// </summary>
        [DataMember]
        public string FileExtension { get; set; }

        /// <summary>
        /// Indicates if the document file name should be added as a field into the index.
        /// </summary>
        [DataMember]
        public bool IncludeDocumentFilenameAsField { get; set; } = true;

        /// <summary>
        /// Output fields for the index data file.
        /// </summary>
        [DataMember]
        public List<OrderedCabinetField> OutPutFields { get; set; }

        /// <summary>
        /// Not serialized; each subclass reports its own fixed type.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public abstract OutSourceType Outsourcetype { get; protected set; }

        /// <summary>
        /// Implementations write the index data for doc into destinationindexfile;
        /// destinationcontentfile is the path of the matching content file.
        /// </summary>
        public abstract void WriteIndexData(IDocument doc, FileInfo destinationindexfile, FileInfo destinationcontentfile);
    }
}
