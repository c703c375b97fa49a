namespace PrisaTor.Licensing
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class LicModule
    {
        public LicModule() { ModuleID = ""; ModuleName = ""; }

        [XmlAttribute]
        public string ModuleID { get; set; }

        [XmlAttribute]
        public string ModuleName { get; set; }

        [XmlAttribute]
        public string ModuleVersion { get; set; }

        [XmlAttribute]
        public ELicModuleType ModuleType { get; set; }

        [XmlAttribute]
        public bool Activated { get; set; }

        [XmlAttribute]
        public ELicActivationMode ActivationType { get; set; }

        [XmlAttribute]
        public ELicExpireMode ExpireType { get; set; }

        [XmlAttribute]
        public bool Demo { get; set; }

        /// <summary>
        /// Expiry date of an expiring module (encrypted while the licence is sealed).
        /// </summary>
        public string ExpireKey { get; set; }

        /// <summary>
        /// Activation key of Serial and UserAddon modules.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Expiry date held in ExpireKey; DateTime.MinValue when it holds no date.
        /// </summary>
        public DateTime GetExpiration()
        {
            DateTime expires;
            return DateTime.TryParse(ExpireKey, out expires) ? expires : DateTime.MinValue;
        }

        public bool IsModuleExpired()
        {
            return ExpireType != ELicExpireMode.NonExpiring && GetExpiration() < DateTime.Now;
        }

        /// <summary>
        /// True when the licensed major.minor version covers the given version.
        /// </summary>
        public bool IsVersionSupported(Version version)
        {
            return new Version(ModuleVersion).ToMajorMinor() >= version;
        }
    }
}
