/*
 * Turns an object into XML text and back with XmlSerializer, using the object's runtime type to
 * write and the requested type T to read.
 */
using System.IO;
using System.Xml.Serialization;

namespace WelbeVel.Serialize
{
    public static class SerializeToString
    {
        public static string XmlSerializeToString(object obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(obj.GetType()).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T XmlDeserializeFromString<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                // Malformed XML, or a root element that does not match T, makes Deserialize throw
                // InvalidOperationException.
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
