using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace VelriLix.Serialization.Convertor
{
    /// <summary>
    /// Settings shared by every conversion of Translate.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// When true, ToXml writes no xsi/xsd declarations on the root element.
        /// </summary>
        public static bool StripXmlNameSpaces { get; set; } = true;
    }

    /// <summary>
    /// Converts objects to XML and back with XmlSerializer, as the obsolete Serializer did.
    /// </summary>
    public static class Translate
    {
        public static string ToXml<T>(T value)
        {
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true };
            XmlSerializerNamespaces xn = new XmlSerializerNamespaces();
            if (Settings.StripXmlNameSpaces)
                xn.Add(string.Empty, string.Empty);
            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter xw = XmlWriter.Create(sw, settings))
                    new XmlSerializer(typeof(T)).Serialize(xw, value, Settings.StripXmlNameSpaces ? xn : null);
                return sw.ToString();
            }
        }

        public static T FromXml<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            using (XmlTextReader xr = new XmlTextReader(reader) { XmlResolver = null })
                return (T)new XmlSerializer(typeof(T)).Deserialize(xr);
        }
    }
}
