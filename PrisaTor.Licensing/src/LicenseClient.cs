namespace PrisaTor.Licensing
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class LicenseClient
    {
        /// <summary>
        /// Every member starts non-null, so serializing for the checksum never meets a null Contact
        /// or Address.
        /// </summary>
        public LicenseClient() { Organization = ""; CustomerNumber = ""; Contact = new Contact(); Address = new Address(); }
        
        [XmlAttribute]
        public string Organization { get; set; }
        
        [XmlAttribute]
        public string CustomerNumber { get; set; }

        public Contact Contact { get; set; }
        
        public Address Address { get; set; }
    }
}
