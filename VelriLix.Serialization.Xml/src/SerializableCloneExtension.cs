/*
 * Makes a deep copy of a value by binary-serializing it into a memory stream and reading it back.
 * Serializer.Serialize calls it before writing XML. The serializable check runs before the null
 * check, so a null of a non-serializable type still throws.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace VelriLix.Serialization.Xml
{
    internal static class SerializableCloneExtension
    {
        internal static T Clone<T>(this T source)
        {
            // The check uses the static type T, not the runtime type of source.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }

            IFormatter formatter;
            try
            {
                if (Object.ReferenceEquals(source, null))
                {
                    return default(T);
                }

                formatter = new BinaryFormatter();
                using (Stream stream = new MemoryStream())
                {
                    formatter.Serialize(stream, source);
                    // Rewind so Deserialize reads the stream from its start.
                    stream.Position = 0;
                    return (T)formatter.Deserialize(stream);
                }
            }
            catch (SerializationException)
            {
                // When a member cannot be binary-serialized, the caller gets its own object back
                // rather than a copy, so callers cannot assume the result is distinct.
                return source;
            }
        }
    }
}
