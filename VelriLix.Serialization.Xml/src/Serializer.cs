/*
 * Converts between objects and XML text with XmlSerializer; both methods are obsolete with error
 * set, so any call fails to compile. Serialize first takes a binary clone of the input, then
 * writes the clone as indented XML with no declaration and no namespace declarations. Afterwards
 * it disposes the clone if the clone is a separate disposable object. DeSerialize parses a string
 * with namespace handling switchable and external resolution turned off.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace VelriLix.Serialization.Xml {
    [Obsolete("Should use Serialization.Convertor class to convert to XML or Json.", true)]
    public static class Serializer
    {
        [Obsolete("Should use Serialization.Convertor class to convert to XML or Json.", true)]
        public static string Serialize<T>(T serializable) where T : class
        {
            string result = string.Empty;
            // Checks the static type T; a type not marked serializable goes to the else branch and
            // throws NotSupportedException.
            if (typeof(T).IsSerializable)
            {
                try
                {
                    //CIP-object. clone copy
                    var objCopy = serializable.Clone();
                    using (MemoryStream ms = new MemoryStream())
                    {
                    #region 
                        XmlWriterSettings settings = new XmlWriterSettings();
                        settings.OmitXmlDeclaration = true;
                        settings.Indent = true;
                        XmlSerializerNamespaces xn = new XmlSerializerNamespaces();
                        // Mapping the empty prefix to the empty namespace stops XmlSerializer from
                        // adding its default xsi and xsd declarations to the root element.
                        xn.Add(string.Empty, string.Empty);
                        XmlWriter xtw = XmlWriter.Create(ms, settings);//设定输出形式
                        XmlSerializer xss = new XmlSerializer(typeof(T));
                        xss.Serialize(xtw, objCopy, xn);//序列化格式
                        // Rewind so the reader returns the whole XML text from the start.
                        ms.Position = 0;
                        using (StreamReader sr = new StreamReader(ms))
                        {
                            result = sr.ReadToEnd();
                        }
                    #endregion
                    }
                    // Clone returns the caller's own object when binary serialization fails and
                    // null for null input. In those cases ReferenceEquals holds, so only a real
                    // copy is disposed, never the caller's object.
                    if (typeof(IDisposable).IsAssignableFrom(typeof(T)) && !ReferenceEquals(objCopy, serializable))
                    {
                        //此片段中应该释放的对象
                        (objCopy as IDisposable).Dispose();
                    }
                    objCopy = null;
                }
                catch (Exception e)
                {
                    // Every failure is traced and rethrown as NotSupportedException carrying only
                    // the message. The original stack survives only in the trace output.
                    Trace.TraceError(e.Message + "\n" + e.StackTrace);
                    throw new NotSupportedException(e.Message);
                }
            }
            else
            {
                throw new NotSupportedException("Cannot serialize object that is not marked serializable.");
            }
            return result;
        }

#region 反序列化实体
        /// <summary>
        /// 将XML字符串反序列化为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xmlstring"></param>
        /// <param name="Namespaces">是否带命名空间</param>
        /// <returns></returns>
        [Obsolete("Should use Serialization.Convertor class to convert to XML or Json.", true)]
        public static T DeSerialize<T>(string xmlstring, bool Namespaces = false)
        {
            object result=null;
            using (StringReader reader = new StringReader(xmlstring))
            {
                // With Namespaces false, prefixed names are read literally. A null XmlResolver
                // stops external DTDs and entities from being fetched.
                using (XmlTextReader xr = new XmlTextReader(reader) { Namespaces = Namespaces, XmlResolver = null })
                {
                    XmlSerializer xs = new XmlSerializer(typeof(T));
                    // Malformed XML or a root element that does not match T throws here. Unlike in
                    // Serialize, the error is not wrapped.
                    result = xs.Deserialize(xr); ;
                }
            }
            return (T)result;
        }
#endregion
    }
}
