/*
 * Abstract base for a value printed in a stamp; each subclass produces the text through
 * GetStampValue. The XmlInclude and KnownType attributes let both serializers handle the four
 * listed subclasses through a StampValue reference. ValueType is written by neither serializer, so
 * a deserialized instance does not keep what the internal constructor set.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LorriTo.Process.Tasks.Pdf.Concrete;

namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    [XmlInclude(typeof(BatesStampValue))]
    [XmlInclude(typeof(FieldStampValue))]
    [XmlInclude(typeof(FixedStampValue))]
    [XmlInclude(typeof(PredefinedStampValue))]
    [KnownType(typeof(BatesStampValue))]
    [KnownType(typeof(FieldStampValue))]
    [KnownType(typeof(FixedStampValue))]
    [KnownType(typeof(PredefinedStampValue))]
    public abstract class StampValue
    {
        public abstract string GetStampValue();

        #region Constructors
        public StampValue()
        {
            ValueType = StampValueDataType.None;
        }
        /// <summary>
        /// Runs the public constructor first, which sets None, then replaces it with the given
        /// type.
        /// </summary>
        internal StampValue(StampValueDataType valuetype) : this()
        {
            ValueType = valuetype;
        }

        #endregion

        #region Exposed Properties

        [DataMember]
        public int Priority
        {
            get;
            set;
        }

        [IgnoreDataMember]
        [XmlIgnore]
        public StampValueDataType ValueType
        {
            get;
            private set;
        }
        #endregion
    }
}
