using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using System.Text.Json;
using PrisaTor.Security.Encryption;

namespace PrisaTor.Security
{

    /// <summary>
    /// Holds a secret as a SecureString. The string, XML, JSON and data-contract forms carry it
    /// encrypted with SymmetricEncryptor under a fixed passphrase, not as plain text.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(SecurityStringConverter))]
    [JsonConverter(typeof(SecurityStringJsonConverter))]
    public class SecurityString : IXmlSerializable
    {
        public SecurityString()
        {
            SecuredString = new SecureString();
        }
        public SecurityString(SecureString password)
        {
            SecuredString = password;
        }
        
        /// <summary>
        /// The encrypted value goes through the EncryptedValue setter, which decrypts it again, so
        /// SecuredString ends up holding the password. Blank input leaves SecuredString null,
        /// unlike the parameterless constructor.
        /// </summary>
        public SecurityString(string password)
        {
            if (!string.IsNullOrWhiteSpace(password))
                EncryptedValue = SymmetricEncryptor.Encrypt(password, "<encryption-passphrase>");
            else
                EncryptedValue = null;
        }

        public static implicit operator SecureString(SecurityString value)
        {
            return value.SecuredString;
        }
        public static implicit operator SecurityString(SecureString value)
        {
            return new SecurityString(value);
        }

        /// <summary>
        /// The string is treated as ciphertext first. If it does not decrypt, the string itself
        /// becomes the secret, so both encrypted and plain input are accepted.
        /// </summary>
        public static implicit operator SecurityString(string value)
        {
            var ss = new SecurityString();
            ss.EncryptedValue = value;
            return ss;
        }
        /// <summary>
        /// Yields the encrypted form, never the plain text. Null gives an empty string. ToString
        /// and the converters rely on this.
        /// </summary>
        public static implicit operator string(SecurityString value)
        {
            if (value == null) return string.Empty;
            return value.EncryptedValue;
        }

        [IgnoreDataMember]
        [XmlIgnore]
        [JsonIgnore]
        public SecureString SecuredString { get; set; }

        /// <summary>
        /// Serialized under the name "Secured".
        /// </summary>
        [DataMember(Name ="Secured")]
        [JsonPropertyName("Secured")]
        private string EncryptedValue
        { 
            get 
            { 
                if (SecuredString != null)
                {
                    // Each read encrypts again with a fresh salt, so two reads of the same secret
                    // give different strings.
                    var encrypted = SymmetricEncryptor.Encrypt(SecuredString.ConvertToUnsecuredString(), "<encryption-passphrase>");
                    return Options.KeepPaddingCharacters ? encrypted : encrypted.TrimEnd(new char[] { '=' });
                }
                else return string.Empty;
            } 
            set 
            { 
                // Null or whitespace leaves the current SecuredString untouched.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    var result = SymmetricEncryptor.TryDecrypt(value, "<encryption-passphrase>");
                    if (result != null && result.Status == EncryptorStatus.Success)
                        value = result.Result;
                    SecuredString = value.ConvertToSecureString();
                }
            } 
        }

        /// <summary>
        /// The plain text, or null when there is no SecureString.
        /// </summary>
        public string GetDecryptedValue()
        {
            if (SecuredString != null)
                return SecuredString.ConvertToUnsecuredString();
            else
                return null;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// An empty element leaves the value unchanged. Read errors are traced and swallowed.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            try
            {
                if (reader != null)
                {
                    reader.MoveToContent();
                    if (!reader.IsEmptyElement)
                    {
                        reader.ReadStartElement();
                        EncryptedValue = reader.ReadContentAsString();
                        reader.ReadEndElement();
                    }
                    else
                        reader.Read();
                }
            }
            catch (System.Exception ex) { Trace.TraceError(ex.Message); }
        }

        public void WriteXml(XmlWriter writer)
        {
            try
            {
                if (writer != null)
                {
                    // Writes only the element's text; the serializer writes the element itself.
                    writer.WriteString(EncryptedValue);
                }
            }
            catch (System.Exception ex) { Trace.TraceError(ex.Message); }
        }
        public override string ToString()
        {
            return (string)this;
        }
        /// <summary>
        /// Static, so it is shared by all instances and by the JSON converter.
        /// </summary>
        public static SecurityStringOptions Options { get; set; } = new SecurityStringOptions();
    }

    /// <summary>
    /// Converts through the implicit operators. Strings go in as ciphertext, falling back to plain
    /// text, and come out as ciphertext.
    /// </summary>
    public class SecurityStringConverter : TypeConverter
    {
        // Overrides the CanConvertFrom method of TypeConverter.
        // The ITypeDescriptorContext interface provides the context for the
        // conversion. Typically, this interface is used at design time to 
        // provide information about the design-time container.
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            if (sourceType == typeof(System.Security.SecureString))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value != null)
            {
                if (value.GetType() == typeof(string))
                    return (SecurityString)(string)value;
                if (value.GetType() == typeof(System.Security.SecureString))
                    return (SecurityString)(System.Security.SecureString)value;
            }
            return base.ConvertFrom(context, culture, value);
        }
        // Overrides the CanConvertTo method of TypeConverter.
        // The ITypeDescriptorContext interface provides the context for the
        // conversion. Typically, this interface is used at design time to 
        // provide information about the design-time container.
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            if (destinationType == typeof(System.Security.SecureString))
                return true;
            return base.CanConvertTo(context, destinationType);
        }


        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (value == null)
            {
                if (destinationType == typeof(SecurityString))
                    return new System.Security.SecureString();
                return null;
            }
            else
            if (value.GetType() == typeof(string))
            {
                var val = (SecurityString)(string)value;
                if (destinationType == typeof(SecurityString))
                    return val;
                if (destinationType == typeof(System.Security.SecureString))
                    return (System.Security.SecureString)val;
                if (destinationType == typeof(string))
                    return (string)val;
            }

            if (value.GetType() == typeof(System.Security.SecureString))
            {
                var val = (SecurityString)(System.Security.SecureString)value;
                if (destinationType == typeof(SecurityString))
                    return val;
                if (destinationType == typeof(System.Security.SecureString))
                    return (System.Security.SecureString)val;
                if (destinationType == typeof(string))
                    return (string)val;
            }

            if (value.GetType() == typeof(SecurityString))
            {
                var val = (SecurityString)value;
                if (destinationType == typeof(SecurityString))
                    return val;
                if (destinationType == typeof(System.Security.SecureString))
                    return (System.Security.SecureString)val;
                if (destinationType == typeof(string))
                    return (string)val;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

    }

    public class SecurityStringJsonConverter : JsonConverter<SecurityString>
    {
        /// <summary>
        /// Accepts only a string or null token. The string is decrypted when possible, otherwise it
        /// is taken as the plain secret.
        /// </summary>
        public override SecurityString Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.Null)
                return null;
            if (reader.TokenType != JsonTokenType.String)
            {
                throw new JsonException();
            }
            return reader.GetString();
        }

        public override void Write(Utf8JsonWriter writer, SecurityString value, JsonSerializerOptions options)
        {
            if (value == null)
                writer.WriteNullValue();
            else
            {
                string ss = value.ToString();
                // Trimming is safe because Decrypt re-pads before decoding.
                ss = SecurityString.Options.KeepPaddingCharacters ? ss : ss.TrimEnd(new char[] { '=' });
                writer.WriteStringValue(ss);
            }
            
        }
    }

    public sealed class SecurityStringOptions
    {
        public bool KeepPaddingCharacters { get; set; }
    }
}
