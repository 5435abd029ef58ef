/*
 * A string-to-string dictionary that writes itself to XML as a sequence of Entry elements, each
 * holding one pair as Key and Value attributes, and rebuilds itself from those elements.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;							// XmlAttribute

namespace Bririvo.Licensing.Clm
{
	[Serializable]
	[XmlRootAttribute(Namespace = "urn:com.bririvo:clm/libclm")]
	[System.Reflection.DefaultMember("Item")]
	public sealed class StringDictionary : Dictionary<string, string>, 
										   IXmlSerializable
	{
		#region Entry
		/// <summary>
		/// One key/value pair in serialized form; XmlSerializer uses the public parameterless
		/// constructor to create it.
		/// </summary>
		[Serializable]
		[XmlRootAttribute(Namespace = "urn:com.bririvo:clm/libclm")]
		public sealed class Entry
		{
			private string key;
			private string value;
			
			[XmlAttribute]
			public string Key
			{
				get
				{
					return this.key;
				}
				set
				{
					this.key = value;
				}
			}

			[XmlAttribute]
			public string Value
			{
				get
				{
					return this.value;
				}
				set
				{
					this.value = value;
				}
			}

			internal Entry(string key,
						   string value)
			{
				this.key = key;
				this.value = value;
			}

			public Entry()
			{
			}
		}
		#endregion

		[ContextStatic]
		private static System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(Entry));


		#region IXmlSerializable Members
		public XmlSchema GetSchema()
		{
			// Just return null, no schema to validate against.
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			Entry entry = null;
			
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}

			// Read before Read moves past the start tag; an empty element adds nothing.
			bool isEmptyElement = reader.IsEmptyElement;
			reader.Read();
			if (!isEmptyElement)
			{
				// Entries go through Dictionary.Add, so a repeated Key throws ArgumentException
				// and a missing Key attribute (a null key) throws ArgumentNullException; existing
				// entries are kept, not cleared.
				while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
				{
					// De-serialize (from XML) entry.
					entry = (StringDictionary.Entry)xmlSerializer.Deserialize(reader);
					
					// Set de-serialized properties from entry to this instance.
					this.Add(entry.Key, entry.Value);

					reader.MoveToContent();
				}

				// End get.
				reader.ReadEndElement();
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			string key = null;
			Entry entry = null;
			
			// Writes one Entry element per pair, in the dictionary's enumeration order; this[key]
			// returns the same value as kvp.Value.
			foreach (KeyValuePair<string, string> kvp in this)
			{
				key = kvp.Key;
				entry = new StringDictionary.Entry(key, this[key]);
				xmlSerializer.Serialize(writer, entry);
			}
		}
		#endregion
	}
}
