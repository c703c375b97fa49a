using System;
using System.Runtime.Serialization;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets;
using PrisaTor.DocuWare.Api.Organizations.FileCabinets.Metadata;
using LorriTo.Process.Tasks.Pdf.Concrete;

namespace LorriTo.Process.Tasks.Pdf
{
    #region FieldStampValue

    [Serializable]
    [DataContract]
    public class FieldStampValue : StampValue
    {
        /// <summary>
        /// By default a field stamp shows name and value joined by "=", so it reads as a
        /// name-and-value pair.
        /// </summary>
        public FieldStampValue()
            : base(StampValueDataType.FieldValue)
        {
            this.IncludeFieldName = true;
            this.ValueSeparator = "=";
        }

        #region Members

        [DataMember]
        public string FieldDbName { get; set; }

        [DataMember]
        public bool IncludeFieldName { get; set; }

        [DataMember]
        public string ValueSeparator { get; set; }

        #endregion

        /// <summary>
        /// The field's label part of the stamp: the name and separator, or nothing.
        /// </summary>
        public override string GetStampValue()
        {
            return this.IncludeFieldName ? this.FieldDbName + this.ValueSeparator : string.Empty;
        }
    }

    #endregion

    #region FixedStampValue

    [Serializable]
    [DataContract]
    public class FixedStampValue : StampValue
    {
        public FixedStampValue()
            : base(StampValueDataType.FixedEntry)
        {
            // Starts as an empty string so GetStampValue returns "" rather than null for an unset
            // stamp.
            this.Value = string.Empty;
        }

        #region Members

        [DataMember]
        public string Value { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the fixed text exactly as it was configured.
        /// </summary>
        public override string GetStampValue()
        {
            return this.Value;
        }

        #endregion
    }

    #endregion

    #region PredefinedStampValue

    [Serializable]
    [DataContract]
    public class PredefinedStampValue : StampValue
    {
        public PredefinedStampValue()
            : base(StampValueDataType.PredefinedEntry)
        {
        }

        public override string GetStampValue()
        {
            return string.Empty;
        }
    }

    #endregion
}
