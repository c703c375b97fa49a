using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Documents;

namespace LorriTo.Process.Tasks.Pdf
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using PrisaTor.DocuWare.Api.customs;
    using LorriTo.Process.Tasks.Pdf.Logging;
    using System;

    /// <summary>
    /// Represents a custom stamp value based on a serial id stamp value.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BatesStampValue : StampValue
    {
        /// <summary>
        /// Constructs a new bates stamp value.
        /// </summary>
        public BatesStampValue() : base(StampValueDataType.BatesValue)
        {
         
        }

        /// <summary>
        /// The id to use for the bates id that is assigned.
        /// </summary>
        [DataMember]
        public string BatesGroupId { get; set; }

        /// <summary>
        /// The current bates value that was loaded.
        /// </summary>
        [XmlIgnore]
        public string BatesValue { get; private set; }

        /// <summary>
        /// Stores the value as given, with no check. BatesValue is XmlIgnore, so it must be loaded
        /// again after XML deserialization.
        /// </summary>
        public void LoadBatesValue(string value)
        {
            this.BatesValue = value;
        }

        public override string GetStampValue()
        {
            return this.BatesValue;
        }
    }
}
