namespace PrisaTor.Licensing
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class Contact
    {
        /// <summary>
        /// Fields start empty rather than null; ContactName becomes the element text.
        /// </summary>
        public Contact() { ContactName = ""; Phone = ""; Email = ""; URL = ""; }

        [XmlText]
        public string ContactName { get; set; }
        
        [XmlAttribute]
        public string Phone { get; set; }
        
        [XmlAttribute]
        public string Email { get; set; }
        
        [XmlAttribute]
        public string URL { get; set; }
    }
}
