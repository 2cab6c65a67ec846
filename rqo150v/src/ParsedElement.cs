using System.Xml;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// One parsed XML element: its name, text and child elements.
	/// </summary>
	internal sealed class ParsedElement
	{
		private XmlElement element;

		public ParsedElement(XmlElement element)
		{
			this.element = element;
		}

		public string Name()
		{
			return element.Name;
		}

		public string Text()
		{
			return element.InnerText;
		}

		public ArrayList Children()
		{
			ArrayList children = new ArrayList();
			foreach (XmlNode child in element.ChildNodes)
			{
				if (child is XmlElement)
				{
					children.Add(new ParsedElement((XmlElement) child));
				}
			}
			return children;
		}

		/// <summary>
		/// The element's content as XML text.
		/// </summary>
		public string InnerXml()
		{
			return element.InnerXml;
		}
	}
}
