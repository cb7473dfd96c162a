/*
 * A Dictionary that serializes to XML as one Item element per entry, holding Key and Value
 * elements whose contents come from an XmlSerializer for TKey or TValue. ReadXml reads that same
 * layout back.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml;

namespace ZenraTra.Config
{
	[XmlRoot("Dictionary")]
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		#region Constructors

		public SerializableDictionary( ) 
			: base( )
		{
		}

		public SerializableDictionary( IEqualityComparer<TKey> eqcomp)
			: base(eqcomp)
		{
		}
		#endregion

		#region IXmlSerializable Members
		public XmlSchema GetSchema( ) { return null; }

		public void ReadXml( XmlReader reader)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			// A self-closing element has no end tag, so the flag is taken before Read moves past
			// it, and returning early skips the final ReadEndElement.
			bool wasEmpty = reader.IsEmptyElement;
			reader.Read();

			if (wasEmpty) return;

			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.ReadStartElement("Item");

				reader.ReadStartElement("Key");
				TKey key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();

				reader.ReadStartElement("Value");
				TValue value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();

				// Add throws on a repeated key, so a document with duplicate keys fails to load.
				this.Add(key, value);

				reader.ReadEndElement();
				// Skips whitespace so the loop test sees either the next Item or the closing
				// element.
				reader.MoveToContent();
			}

			reader.ReadEndElement();
		}

		public void WriteXml( XmlWriter writer)
		{
			XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

			foreach (TKey key in this.Keys)
			{
				writer.WriteStartElement("Item");

				writer.WriteStartElement("Key");
				keySerializer.Serialize(writer, key);
				writer.WriteEndElement();

				writer.WriteStartElement("Value");
				TValue value = this[ key];
				valueSerializer.Serialize(writer, value);
				writer.WriteEndElement();

				writer.WriteEndElement();
			}
		}
		#endregion
	}
}
