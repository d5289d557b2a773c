using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace com.obrotro.xml.rt
{
	/// <summary>
	/// Writes a message as a protocol document and reads one back. A subclass names the document
	/// and its DTD; the message classes live in the subclass's namespace.
	/// 
	/// The document is &lt;Doc version="major.minor"&gt;&lt;Message&gt;...&lt;/Message&gt;&lt;/Doc&gt;.
	/// Inside a message, each public field, in declaration order, is one item: a lower-case tag
	/// holding a string, int or bool is an attribute; the field whose tag is the class name holds
	/// the element's own text; every other field is a child element, repeated for an array and
	/// nested for a message. The tags come from the message's own getters: the field whose name
	/// they refuse is the element text.
	/// </summary>
	public abstract class XmlMarshall
	{
		private const int ATTR = 0;
		private const int ELEMENT = 1;
		private const int TEXT = 2;

		private static readonly Dictionary<Type, XmlField[]> fieldCache = new Dictionary<Type, XmlField[]>();

		private java.lang.Integer sendVersionMajor;
		private java.lang.Integer sendVersionMinor;
		private object lastParserException;

		protected XmlMarshall()
		{
		}

		/// <summary>
		/// Either number may be null; the version attribute is then left out.
		/// </summary>
		protected XmlMarshall(java.lang.Integer sendVersionMajor, java.lang.Integer sendVersionMinor)
		{
			this.sendVersionMajor = sendVersionMajor;
			this.sendVersionMinor = sendVersionMinor;
		}

		public abstract string getDTDName();

		public abstract string getDocumentName();

		public abstract string[] getXmlTags();

		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		/// <summary>
		/// The exception that made the last MessageDataReceived call return null, or null.
		/// </summary>
		public object GetLastParserException()
		{
			return lastParserException;
		}

		/// <summary>
		/// Returns the whole document, declared as UTF-8, for the caller to encode.
		/// </summary>
		public string MarshallMessageUTF8(XmlMessage message)
		{
			StringBuilder text = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			using (XmlWriter writer = XmlWriter.Create(text, settings))
			{
				writer.WriteDocType(getDocumentName(), null, getDTDName(), null);
				writer.WriteStartElement(getDocumentName());
				if (sendVersionMajor != null && sendVersionMinor != null)
				{
					writer.WriteAttributeString("version", sendVersionMajor.intValue() + "." + sendVersionMinor.intValue());
				}
				writeMessage(writer, message.GetType().Name, message);
				writer.WriteEndElement();
			}
			return text.ToString();
		}

		/// <summary>
		/// Reads the stream to its end and returns the message in the protocol document, or null
		/// (see GetLastParserException).
		/// </summary>
		public XmlMessage MessageDataReceived(java.io.InputStream input)
		{
			MemoryStream data = new MemoryStream();
			try
			{
				sbyte[] buffer = new sbyte[4096];
				int count;
				while ((count = input.read(buffer, 0, buffer.Length)) != -1)
				{
					data.Write((byte[]) (Array) buffer, 0, count);
				}
			}
			catch (Exception e)
			{
				lastParserException = e;
				return null;
			}
			return parse(data.ToArray(), true);
		}

		public XmlMessage MessageDataReceived(sbyte[] data)
		{
			return parse((byte[]) (Array) data, true);
		}

		/// <summary>
		/// For a document whose root element is the message itself.
		/// </summary>
		public XmlMessage MessageDataReceivedNoProtocolWrapper(sbyte[] data)
		{
			return parse((byte[]) (Array) data, false);
		}

		private XmlMessage parse(byte[] data, bool wrapped)
		{
			lastParserException = null;
			try
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.DtdProcessing = DtdProcessing.Ignore;
				settings.XmlResolver = null;
				XmlDocument document = new XmlDocument();
				document.PreserveWhitespace = true;
				using (XmlReader reader = XmlReader.Create(new MemoryStream(data), settings))
				{
					document.Load(reader);
				}
				System.Xml.XmlElement element = document.DocumentElement;
				if (wrapped)
				{
					if (element.Name != getDocumentName())
					{
						throw new XmlException("Root element " + element.Name + " is not " + getDocumentName());
					}
					element = firstElement(element);
					if (element == null)
					{
						throw new XmlException(getDocumentName() + " holds no message");
					}
				}
				Type type = GetType().Assembly.GetType(GetType().Namespace + "." + element.Name);
				if (type == null || !typeof(XmlMessage).IsAssignableFrom(type))
				{
					throw new XmlException("Unknown message " + element.Name);
				}
				return readMessage(element, type);
			}
			catch (Exception e)
			{
				lastParserException = e;
				return null;
			}
		}

		private static System.Xml.XmlElement firstElement(System.Xml.XmlElement parent)
		{
			foreach (XmlNode node in parent.ChildNodes)
			{
				if (node is System.Xml.XmlElement)
				{
					return (System.Xml.XmlElement) node;
				}
			}
			return null;
		}

		private static XmlMessage readMessage(System.Xml.XmlElement element, Type type)
		{
			XmlMessage message = (XmlMessage) Activator.CreateInstance(type);
			XmlField[] fields = getFields(type);
			foreach (XmlAttribute attribute in element.Attributes)
			{
				setValue(message, find(fields, attribute.Name), attribute.Value);
			}
			bool hasElements = false;
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node is System.Xml.XmlElement)
				{
					hasElements = true;
					XmlField field = find(fields, node.Name);
					if (field != null && field.isMessage)
					{
						message.setField(field.tag, readMessage((System.Xml.XmlElement) node, field.itemType));
					}
					else
					{
						setValue(message, field, node.InnerText);
					}
				}
			}
			// The text of an element without child elements goes to the field tagged with the class name.
			if (!hasElements && element.InnerText.Length > 0)
			{
				setValue(message, find(fields, type.Name), element.InnerText);
			}
			return message;
		}

		private static XmlField find(XmlField[] fields, string tag)
		{
			foreach (XmlField field in fields)
			{
				if (field.tag == tag)
				{
					return field;
				}
			}
			return null;
		}

		/// <summary>
		/// An unknown tag is skipped, as the message's setField refuses it anyway.
		/// </summary>
		private static void setValue(XmlMessage message, XmlField field, string value)
		{
			if (field == null || field.isMessage)
			{
				return;
			}
			if (field.itemType == typeof(bool))
			{
				message.setField(field.tag, "true".Equals(value.Trim(), StringComparison.OrdinalIgnoreCase));
			}
			else if (field.itemType == typeof(int))
			{
				message.setField(field.tag, int.Parse(value.Trim(), CultureInfo.InvariantCulture));
			}
			else
			{
				message.setField(field.tag, (object) value);
			}
		}

		private static void writeMessage(XmlWriter writer, string name, XmlMessage message)
		{
			XmlField[] fields = getFields(message.GetType());
			writer.WriteStartElement(name);
			foreach (XmlField field in fields)
			{
				object value = field.place == ATTR ? getValue(message, field) : null;
				if (value != null)
				{
					writer.WriteAttributeString(field.tag, toText(value));
				}
			}
			foreach (XmlField field in fields)
			{
				object value = field.place == ATTR ? null : getValue(message, field);
				if (value == null)
				{
					continue;
				}
				if (field.place == TEXT)
				{
					writer.WriteString(toText(value));
					continue;
				}
				foreach (object item in field.isArray ? (Array) value : new object[] { value })
				{
					if (item is XmlMessage)
					{
						writeMessage(writer, field.tag, (XmlMessage) item);
					}
					else if (item != null)
					{
						writer.WriteElementString(field.tag, toText(item));
					}
				}
			}
			writer.WriteEndElement();
		}

		private static object getValue(XmlMessage message, XmlField field)
		{
			if (field.isArray || (field.itemType != typeof(bool) && field.itemType != typeof(int)))
			{
				return message.getObjectField(field.tag);
			}
			return field.itemType == typeof(bool) ? (object) message.getBooleanField(field.tag) : (object) message.getIntField(field.tag);
		}

		private static string toText(object value)
		{
			if (value is bool)
			{
				return (bool) value ? "true" : "false";
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The public fields of a message class in declaration order, each with its tag and place.
		/// </summary>
		private static XmlField[] getFields(Type type)
		{
			lock (fieldCache)
			{
				XmlField[] fields;
				if (fieldCache.TryGetValue(type, out fields))
				{
					return fields;
				}
				XmlMessage probe = (XmlMessage) Activator.CreateInstance(type);
				FieldInfo[] infos = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
				Array.Sort(infos, delegate(FieldInfo a, FieldInfo b) { return a.MetadataToken.CompareTo(b.MetadataToken); });
				fields = new XmlField[infos.Length];
				for (int i = 0; i < infos.Length; i++)
				{
					XmlField field = new XmlField();
					field.isArray = infos[i].FieldType.IsArray;
					field.itemType = field.isArray ? infos[i].FieldType.GetElementType() : infos[i].FieldType;
					field.isMessage = typeof(XmlMessage).IsAssignableFrom(field.itemType);
					field.tag = infos[i].Name;
					try
					{
						getValue(probe, field);
					}
					catch (java.lang.IllegalArgumentException)
					{
						// The field a getter refuses under its own name is the element text, whose tag
						// is the class name (C# cannot name a field like its class).
						field.tag = type.Name;
					}
					bool scalar = !field.isArray && !field.isMessage;
					field.place = !scalar ? ELEMENT : field.tag == type.Name ? TEXT : char.IsLower(field.tag[0]) ? ATTR : ELEMENT;
					fields[i] = field;
				}
				fieldCache[type] = fields;
				return fields;
			}
		}

		private sealed class XmlField
		{
			public string tag;
			public Type itemType;
			public bool isArray;
			public bool isMessage;
			public int place;
		}
	}
}
