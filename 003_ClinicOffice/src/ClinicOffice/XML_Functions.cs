using System;
using System.IO;
using System.Xml.Serialization;

namespace ClinicOffice
{
    /// <summary>Writes an object to XML text and reads it back (XmlSerializer: public read/write properties).</summary>
    public static class XML_Functions
    {
        public static string Object_to_XMLString(object Source)
        {
            using (StringWriter writer = new StringWriter())
            {
                // The serializer is built for the runtime type, not the declared one, so a null
                // Source throws NullReferenceException.
                new XmlSerializer(Source.GetType()).Serialize(writer, Source);
                return writer.ToString();
            }
        }

        public static object XMLString_to_Object(string XMLSource, Type ObjectType)
        {
            using (StringReader reader = new StringReader(XMLSource))
                return new XmlSerializer(ObjectType).Deserialize(reader);
        }
    }
}
