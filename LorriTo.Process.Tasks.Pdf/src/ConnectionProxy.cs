using System.Runtime.Serialization;
using System.Xml.Serialization;
using PrisaTor.Security;
using LorriTo.Process.Tasks.Configurations.Properties;

namespace LorriTo.Process.Tasks.Pdf
{
    /// <summary>
    /// Represents a proxy connection for connectivity through a proxy.
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class ConnectionProxy
    {
        /// <summary>
        /// Indicates if the proxy should be used.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Proxy enabled", PropertyValueType.Boolean, "Proxy for connection is enabled", Required = true)]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Indicates if the default connection proxy should be used if the system is configured to have one.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Use default proxy", PropertyValueType.Boolean, "The default system proxy is used", Required = true)]
        public bool UseDefaultProxy { get; set; }

        /// <summary>
        /// Indicates if the default connection proxy credential should be used if the system is configured to have one.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Use default credentials", PropertyValueType.Boolean, "Default user credentials are used for proxy authentication", Required = true)]
        public bool UseDefaultCredentials { get; set; }

        /// <summary>
        /// The uri of the proxy to use if using a proxy.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Uri", PropertyValueType.String, "The URL for the proxy service", Required = false)]
        public string ProxyUri { get; set; }

        //Credentials
        [DataMember]
        [XmlElement]
        [TaskProperty("Username", PropertyValueType.String, "The username for proxy authentication", Required = false)]
        public string UserName { get; set; }

        /// <summary>
        /// Held as a SecurityString and decrypted only when the agent's proxy credentials are built
        /// in Connectivity.Connect.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Password", PropertyValueType.String, "The password for proxy authentication", Required = false)]
        public SecurityString Password { get; set; }

        /// <summary>
        /// Passed with UserName and Password to ProxyCredential only when UseDefaultCredentials is
        /// false.
        /// </summary>
        [DataMember]
        [XmlElement]
        [TaskProperty("Domain", PropertyValueType.String, "The domain for proxy authentication", Required = false)]
        public string Domain { get; set; }
    }
}
