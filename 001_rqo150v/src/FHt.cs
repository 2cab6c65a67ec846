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
	internal sealed class FHt
	{
		private FHD handler;
		private XmlReader reader;
		private bool validate;
		private bool escapes;

		public FHt(FHD handler, object state)
		{
			this.handler = handler;
		}

		public void J(bool value)
		{
			validate = value;
		}

		public void h(bool value)
		{
			escapes = value;
		}

		public void Ni(string xml)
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
							handler.q(reader.NamespaceURI, reader.LocalName, reader.Name, empty);
							if (empty)
							{
								handler.u(reader.NamespaceURI, reader.LocalName, reader.Name, true);
							}
							break;
						case XmlNodeType.EndElement:
							handler.u(reader.NamespaceURI, reader.LocalName, reader.Name, false);
							break;
						case XmlNodeType.Text:
						case XmlNodeType.CDATA:
						case XmlNodeType.Whitespace:
						case XmlNodeType.SignificantWhitespace:
							handler.xd(yDX.AH(escapes ? SecurityElement.Escape(reader.Value) : reader.Value));
							break;
						case XmlNodeType.Comment:
							handler.xN(reader.Value);
							break;
						case XmlNodeType.ProcessingInstruction:
							handler.Nu(reader.Name, reader.Value);
							break;
					}
				}
			}
			reader = null;
		}

		/// <summary>
		/// An attribute of the start tag being read, "" when it has none of that name.
		/// </summary>
		public string t(string name)
		{
			string value = reader == null ? null : reader.GetAttribute(name);
			return value ?? "";
		}
	}
}
