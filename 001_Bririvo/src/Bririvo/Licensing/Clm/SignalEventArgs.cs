/*
 * Event arguments carrying an optional signal kind. It is written to XML and read back by wrapping
 * the kind in an EventEntry element and passing it through a shared XmlSerializer.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Bririvo.Licensing.Clm
{
	[Serializable]
	[XmlRootAttribute(Namespace = "urn:com.bririvo:clm/libclm")]
	public sealed class SignalEventArgs : EventArgs, 
										  IXmlSerializable
	{
		#region EventEntry
		/// <summary>
		/// Wraps the nullable signal kind in its own element; XmlSerializer needs the public
		/// parameterless constructor to create it.
		/// </summary>
		[Serializable]
		[XmlRootAttribute(Namespace = "urn:com.bririvo:clm/libclm")]
		public sealed class EventEntry
		{
			private ClmSignalKind? signalKind = null;

			[XmlElement]
			public ClmSignalKind? SignalKind
			{
				get
				{
					return this.signalKind;
				}
				set
				{
					this.signalKind = value;
				}
			}

			internal EventEntry(ClmSignalKind signalKind)
			{
				this.signalKind = signalKind;
			}
			
			public EventEntry()
			{
			}
		}
		#endregion

		[ContextStatic]
		private static System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(EventEntry));


		#region Class Fields
		private EventEntry eventEntry = null;
		#endregion


		#region Properties
		/// <summary>
		/// Null when the object was built with the parameterless constructor and no XML has been
		/// read.
		/// </summary>
		public ClmSignalKind? SignalKind
		{
			get
			{
				return (this.eventEntry != null ? this.eventEntry.SignalKind : null);
			}
		}
		#endregion


		#region Constructors and Destructor
		public SignalEventArgs(ClmSignalKind signalKind)
		{
			this.eventEntry = new SignalEventArgs.EventEntry(signalKind);
		}

		public SignalEventArgs()
		{
		}
		#endregion


		#region IXmlSerializable Members
		public XmlSchema GetSchema()
		{
			XmlSchema result = null;
			
			// Just return null, no schema to validate against.

			return result;
		}

		public void ReadXml(XmlReader reader)
		{
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}

			// The empty flag must be read before Read moves past the start tag; an empty element
			// leaves eventEntry unchanged.
			bool isEmptyElement = reader.IsEmptyElement;
			reader.Read();
			if (!isEmptyElement)
			{
				// Each child element is deserialized into eventEntry, so when there are several
				// children the last one wins; ReadEndElement then leaves the reader after the
				// closing tag, as IXmlSerializable requires.
				while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
				{
					// De-serialize (from XML) entry.
					this.eventEntry = (EventEntry)xmlSerializer.Deserialize(reader);

					reader.MoveToContent();
				}

				// End get.
				reader.ReadEndElement();
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			xmlSerializer.Serialize(writer, this.eventEntry);
		}
		#endregion
	}
}
