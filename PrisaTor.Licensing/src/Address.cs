namespace PrisaTor.Licensing
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class Address
    {
        public Address() { Street = ""; City = ""; State = ""; ZipCode = ""; CountryCode = ""; }

        /// <summary>
        /// Street is serialized as the element text; the other parts are attributes.
        /// </summary>
        [XmlText]
        public string Street { get; set; }
        
        [XmlAttribute]
        public string City { get; set; }

        [XmlAttribute]
        public string State { get; set; }

        [XmlAttribute]
        public string ZipCode { get; set; }

        [XmlAttribute]
        public string CountryCode { get; set; }

        /// <summary>
        /// Joins only non-blank parts. For example, Street "S", City "C", State "ST", ZipCode "Z"
        /// and CountryCode "CC" give "S C, ST Z CC".
        /// </summary>
        public override string ToString()
        {
            string tret = Street ?? "";

            if (!string.IsNullOrWhiteSpace(City) && !string.IsNullOrWhiteSpace(tret)) tret = string.Format("{0} {1}", tret, City); else tret = string.Format("{0}{1}", tret, City);
            if (!string.IsNullOrWhiteSpace(State) && !string.IsNullOrWhiteSpace(tret)) tret = string.Format("{0}, {1}", tret, State); else if (!string.IsNullOrWhiteSpace(State)) tret = string.Format("{0}{1}", tret, State);
            if (!string.IsNullOrWhiteSpace(ZipCode) && !string.IsNullOrWhiteSpace(tret)) tret = string.Format("{0} {1}", tret, ZipCode); else tret = string.Format("{0}{1}", tret, ZipCode);
            if (!string.IsNullOrWhiteSpace(CountryCode) && !string.IsNullOrWhiteSpace(tret)) tret = string.Format("{0} {1}", tret, CountryCode); else tret = string.Format("{0}{1}", tret, CountryCode);

            // A whitespace-only result collapses to an empty string.
            if (string.IsNullOrWhiteSpace(tret))
                tret = "";

            return tret;
        }
    }
}
