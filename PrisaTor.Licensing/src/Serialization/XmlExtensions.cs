namespace PrisaTor.Licensing.Serialization.Xml
{
    using VelriLix.Serialization.Convertor;
    using VelriLix.Serialization.Xml;

    /// <summary>
    /// XML serialization of licence objects through the Translate convertor.
    /// </summary>
    public static class XmlExtensions
    {
        /// <summary>
        /// Writes a deep copy of the object as XML, so the copy's serialization callbacks run and
        /// the source stays untouched.
        /// </summary>
        public static string Serialize<T>(this T source) where T : class
        {
            return Translate.ToXml<T>(source.Clone());
        }

        public static T DeSerialize<T>(this string xml)
        {
            return Translate.FromXml<T>(xml);
        }

        /// <summary>
        /// Deep copy through binary serialization.
        /// </summary>
        public static T Clone<T>(this T source) where T : class
        {
            return SerializableCloneExtension.Clone(source);
        }
    }
}
