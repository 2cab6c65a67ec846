using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// One parsed XML element: its name, text and child elements.
	/// </summary>
	internal sealed class yut
	{
		private XmlElement element;

		public yut(XmlElement element)
		{
			this.element = element;
		}

		public string Q()
		{
			return element.Name;
		}

		public string J()
		{
			return element.InnerText;
		}

		public yFR R()
		{
			yFR children = new yFR();
			foreach (XmlNode child in element.ChildNodes)
			{
				if (child is XmlElement)
				{
					children.Add(new yut((XmlElement) child));
				}
			}
			return children;
		}

		/// <summary>
		/// The element's content as XML text.
		/// </summary>
		public string S()
		{
			return element.InnerXml;
		}
	}
}
