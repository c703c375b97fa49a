using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LorriTo.Process.Tasks.Configurations.Properties;

namespace LorriTo.Process.Tasks.Pdf
{
    /// <summary>
    /// Represents a single stamping source, or location.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomStamp
    {

        /// <summary>
        /// Builds a new custom stamping instance.
        /// </summary>
        public CustomStamp()
        {
            // Every part is created in the constructor so that a new stamp never has a null Font
            // or Values.
            this.Font = new StampFont();
            this.Values = new List<StampValue>();
            this.DataStyle = StampDataStyle.SingleLine;
        }


        /// <summary>
        /// Defaults to SingleLine from the constructor.
        /// </summary>
        [DataMember]
        public StampDataStyle DataStyle { get; set; }
        /// <summary>
        /// Indicates if the stamping should be enabled or disabled.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public bool Enabled { get; set; }

        /// <summary>
        /// Font details.
        /// </summary>
        [DataMember]
        [XmlElement]
        public StampFont Font { get; set; }

        /// <summary>
        /// List of custom stamp values that are to be included to create the stamp text.
        /// </summary>
        [DataMember]
        public List<StampValue> Values { get; set; }

        /// <summary>
        /// Orientation of the stamping.
        /// </summary>
        [DataMember]
        [TaskProperty("Stamp location", PropertyValueType.String, "The location of the stamp in regards to the document.", Required = true)]
        public StampLocation StampLocation { get; set; }

        /// <summary>
        /// Orientation of the stamping.
        /// </summary>
        [DataMember]
        [TaskProperty("Stamp orientation", PropertyValueType.String, "The orientation of the applied stamp in regards to the document.", Required = true)]
        public StampOrientation StampOrientation { get; set; }
        
    }
    /// <summary>
    /// Class that represents the information to stamping 3 different stamps being the location base stamp, header, or footer.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomStamping
    {

        /// <summary>
        /// Builds a new custom stamping instance.
        /// </summary>
        public CustomStamping()
        {
            // All three stamps always exist; each is turned on or off by its own Enabled flag, and
            // this class's Enabled turns on stamping as a whole.
            this.LocationStamp = new CustomStamp();
            this.HeaderStamp = new CustomStamp();
            this.FooterStamp = new CustomStamp();
        }

        /// <summary>
        /// Enables pdf stamping.
        /// </summary>
        [DataMember]
        [TaskProperty("Enabled", PropertyValueType.Boolean, "Enable custom stamping.", Required = true)]
        public bool Enabled { get; set; }


        /// <summary>
        /// Stamping at the user specified location.
        /// </summary>
        [DataMember]
        public CustomStamp LocationStamp { get; set; }

        /// <summary>
        /// Stamping in the header of the document.
        /// </summary>
        [DataMember]
        public CustomStamp HeaderStamp { get; set; }

        /// <summary>
        /// Stamping in the footer of the document.
        /// </summary>
        [DataMember]
        public CustomStamp FooterStamp { get; set; }
        
    }
}
