namespace PrisaTor.Licensing
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class LicenseOwner
    {
        /// <summary>
        /// The defaults mean that an owner deserialized without these members holds empty values,
        /// not nulls.
        /// </summary>
        public LicenseOwner() { Organization = ""; SupportCode = ""; SupportContact = new Contact(); Address = new Address(); }

        [XmlAttribute]
        public string Organization { get; set; }

        [XmlAttribute]
        public string SupportCode { get; set; }

        public Contact SupportContact { get; set; }

        public Address Address { get; set; }
    }
}
