/*
 * Holds a font as four plain serializable values (name, size, style name and unit name) so that
 * data-contract and XML serializers can store it as attributes. An implicit conversion turns it
 * back into a System.Drawing.Font by parsing the two names into enum members, so they must stay
 * valid member names.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Xml.Serialization;

namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    public class StampFont
    {

        #region Constructors
        /// <summary>
        /// Defaults to Arial, 10 point, regular.
        /// </summary>
        public StampFont()
            : this(new Font(new FontFamily("Arial"),10.0F,System.Drawing.FontStyle.Regular,GraphicsUnit.Point))
        {
        }
        public StampFont(Font font)
        {
            this.FontName = font.Name;
            this.FontSize = font.Size;
            // Stores the enum name, such as "Bold" or "Bold, Italic" for combined flags;
            // Enum.Parse in the conversion accepts this comma-separated form.
            this.FontStyle = font.Style.ToString();
            this.FontGraphicsUnits = font.Unit.ToString();
        }
        #endregion
        #region Exposed DataElements
        [DataMember]
        [XmlAttribute]
        public string FontName
        {
            get;
            set;
        }
        [DataMember]
        [XmlAttribute]        
        public float FontSize
        {
            get;
            set;
        }
        [DataMember]
        [XmlAttribute]
        public string FontStyle
        {
            get;
            set;
        }
        [DataMember]
        [XmlAttribute]
        public string FontGraphicsUnits
        {
            get;
            set;
        }

        #endregion
        #region Operators
        public static implicit operator Font(StampFont stampfont)
        {
            // A null StampFont converts to a null Font rather than throwing.
            if (stampfont == null)
                return null;
            
            // Enum.Parse throws on a name that matches no member, so an edited FontStyle or
            // FontGraphicsUnits text makes this conversion fail.
            return (new Font(stampfont.FontName, stampfont.FontSize, (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), stampfont.FontStyle), (System.Drawing.GraphicsUnit)Enum.Parse(typeof(System.Drawing.GraphicsUnit),stampfont.FontGraphicsUnits)));
        }
        #endregion
    }
}
