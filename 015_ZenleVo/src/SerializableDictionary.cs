using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZenleVo
{
    /// <summary>A Dictionary that XmlSerializer can write and read: one item element per entry, holding key and value.</summary>
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSer = new XmlSerializer(typeof(TValue));
            // Read before moving on: an empty element such as <dict/> has no end tag, so the
            // ReadEndElement below would fail.
            bool empty = reader.IsEmptyElement;
            reader.Read();
            if (empty)
                return;
            reader.MoveToContent();
            // Runs until the dictionary's end tag; any child other than item throws.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                // Key and value each hold their type's own root element inside key and value.
                TKey key = (TKey)keySer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)valueSer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadEndElement();
                // The indexer keeps the last of duplicate keys, where Add would throw.
                this[key] = value;
                reader.MoveToContent();
            }
            // Consumes the dictionary's end tag so that the outer reader carries on after it.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // The dictionary's own element is written by the caller; only the item elements go
            // here.
            XmlSerializer keySer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSer = new XmlSerializer(typeof(TValue));
            foreach (KeyValuePair<TKey, TValue> pair in this)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                keySer.Serialize(writer, pair.Key);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                valueSer.Serialize(writer, pair.Value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
