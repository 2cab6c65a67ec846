using System.IO;
using System.Security;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// Reads an XML document from start to end and tells its handler each start tag, piece of
	/// character data and end tag as it comes. With h(true) character data is handed on with its
	/// XML escapes, so that the handler can keep it as XML.
	/// </summary>
	internal sealed class XmlEventParser
	{
		private IXmlEventHandler handler;
		private XmlReader reader;
		private bool validate;
		private bool escapes;

		public XmlEventParser(IXmlEventHandler handler, object state)
		{
			this.handler = handler;
		}

		public void SetValidate(bool value)
		{
			validate = value;
		}

		public void SetKeepEscapes(bool value)
		{
			escapes = value;
		}

		public void Parse(string xml)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = validate ? DtdProcessing.Parse : DtdProcessing.Ignore;
			settings.ValidationType = validate ? ValidationType.DTD : ValidationType.None;
			using (reader = XmlReader.Create(new StringReader(xml), settings))
			{
				while (reader.Read())
				{
					switch (reader.NodeType)
					{
						case XmlNodeType.Element:
							bool empty = reader.IsEmptyElement;
							handler.StartElement(reader.NamespaceURI, reader.LocalName, reader.Name, empty);
							if (empty)
							{
								handler.EndElement(reader.NamespaceURI, reader.LocalName, reader.Name, true);
							}
							break;
						case XmlNodeType.EndElement:
							handler.EndElement(reader.NamespaceURI, reader.LocalName, reader.Name, false);
							break;
						case XmlNodeType.Text:
						case XmlNodeType.CDATA:
						case XmlNodeType.Whitespace:
						case XmlNodeType.SignificantWhitespace:
							handler.Characters(TextHelper.ToUtf8(escapes ? SecurityElement.Escape(reader.Value) : reader.Value));
							break;
						case XmlNodeType.Comment:
							handler.Comment(reader.Value);
							break;
						case XmlNodeType.ProcessingInstruction:
							handler.ProcessingInstruction(reader.Name, reader.Value);
							break;
					}
				}
			}
			reader = null;
		}

		/// <summary>
		/// An attribute of the start tag being read, "" when it has none of that name.
		/// </summary>
		public string GetAttribute(string name)
		{
			string value = reader == null ? null : reader.GetAttribute(name);
			return value ?? "";
		}
	}
}
