using System;
using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// Reads an XML text by paths such as "/Item/CustomField[2]/Name" or "/Table/Row[1]/[3]"
	/// (the 3rd child of any name); "/" is the root element.
	/// </summary>
	internal class XmlPathReader
	{
		private XmlDocument doc = new XmlDocument();
		private XmlElement node;

		public void Load(string xml)
		{
			doc.LoadXml(xml);
			node = doc.DocumentElement;
		}

		public void Select(string path)
		{
			XmlElement cur = null;
			string[] steps = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (steps.Length == 0)
			{
				node = doc.DocumentElement;
				return;
			}
			for (int s = 0; s < steps.Length; s++)
			{
				string name = steps[s];
				int index = 1;
				int b = name.IndexOf('[');
				if (b >= 0)
				{
					index = int.Parse(name.Substring(b + 1, name.IndexOf(']') - b - 1));
					name = name.Substring(0, b);
				}
				XmlElement found = null;
				int n = 0;
				if (s == 0)
				{
					XmlElement root = doc.DocumentElement;
					found = root != null && (name == "" || root.Name == name) && index == 1 ? root : null;
				}
				else
				{
					foreach (XmlNode c in cur.ChildNodes)
					{
						if (c is XmlElement && (name == "" || c.Name == name) && ++n == index)
						{
							found = (XmlElement)c;
							break;
						}
					}
				}
				cur = found;
				if (cur == null)
				{
					break;
				}
			}
			node = cur;
		}

		// the number of child elements
		public int CountChildren()
		{
			int n = 0;
			if (node != null)
			{
				foreach (XmlNode c in node.ChildNodes)
				{
					if (c is XmlElement)
					{
						n++;
					}
				}
			}
			return n;
		}

		// the text, or the inner XML of an element with children
		public string GetText()
		{
			if (node == null)
			{
				return "";
			}
			return CountChildren() > 0 ? node.InnerXml : node.InnerText;
		}

		public string GetName()
		{
			return node == null ? "" : node.Name;
		}
	}
}
