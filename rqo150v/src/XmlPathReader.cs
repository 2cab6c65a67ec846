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
			XmlElement current = null;
			string[] steps = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (steps.Length == 0)
			{
				node = doc.DocumentElement;
				return;
			}
			for (int stepIndex = 0; stepIndex < steps.Length; stepIndex++)
			{
				string name = steps[stepIndex];
				int index = 1;
				int bracket = name.IndexOf('[');
				if (bracket >= 0)
				{
					index = int.Parse(name.Substring(bracket + 1, name.IndexOf(']') - bracket - 1));
					name = name.Substring(0, bracket);
				}
				XmlElement found = null;
				int n = 0;
				if (stepIndex == 0)
				{
					XmlElement root = doc.DocumentElement;
					found = root != null && (name == "" || root.Name == name) && index == 1 ? root : null;
				}
				else
				{
					foreach (XmlNode child in current.ChildNodes)
					{
						if (child is XmlElement && (name == "" || child.Name == name) && ++n == index)
						{
							found = (XmlElement)child;
							break;
						}
					}
				}
				current = found;
				if (current == null)
				{
					break;
				}
			}
			node = current;
		}

		// the number of child elements
		public int CountChildren()
		{
			int n = 0;
			if (node != null)
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					if (child is XmlElement)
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
