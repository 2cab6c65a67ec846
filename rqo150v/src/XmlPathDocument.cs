using System;
using System.Security;
using System.Xml;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// A parsed XML document with a current element chosen by a path. Path steps are separated by '/';
	/// a step is a name, a name with a 1-based position ("Line[2]"), or a position alone ("[1]") that
	/// takes the n-th child element whatever its name.
	/// </summary>
	internal sealed class XmlPathDocument
	{
		private XmlDocument document;
		private XmlElement current;
		private bool keepWhitespace;

		/// <summary>
		/// Whether text values keep their whitespace.
		/// </summary>
		public void SetKeepWhitespace(bool value)
		{
			keepWhitespace = value;
		}

		public void Load(string xml)
		{
			document = new XmlDocument();
			document.PreserveWhitespace = keepWhitespace;
			try
			{
				document.LoadXml(xml);
			}
			catch (XmlException e)
			{
				throw new ComponentException(105, "Invalid XML: " + e.Message);
			}
			current = document.DocumentElement;
		}

		private XmlElement find(string path)
		{
			if (document == null)
			{
				return null;
			}
			XmlNode node = path.StartsWith("/") ? document : current;
			foreach (string step in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string stepName = step;
				int position = 1;
				int open = step.IndexOf('[');
				if (open >= 0)
				{
					stepName = step.Substring(0, open);
					position = int.Parse(step.Substring(open + 1, step.IndexOf(']') - open - 1));
				}
				XmlNode found = null;
				foreach (XmlNode child in node.ChildNodes)
				{
					if (child is XmlElement && (stepName.Length == 0 || child.Name == stepName) && --position == 0)
					{
						found = child;
						break;
					}
				}
				if (found == null)
				{
					return null;
				}
				node = found;
			}
			return node as XmlElement;
		}

		/// <summary>
		/// True when the path names an element.
		/// </summary>
		public bool HasElement(string path)
		{
			return find(path) != null;
		}

		/// <summary>
		/// Makes the element at the path the current one.
		/// </summary>
		public void MoveTo(string path)
		{
			XmlElement found = find(path);
			if (found == null)
			{
				throw new ComponentException(104, "XPath not found: " + path);
			}
			current = found;
		}

		/// <summary>
		/// The text of the current element.
		/// </summary>
		public string CurrentText()
		{
			return current == null ? null : current.InnerText;
		}

		/// <summary>
		/// The child elements of the current element.
		/// </summary>
		public ArrayList ChildElements()
		{
			return current == null ? new ArrayList() : new ParsedElement(current).Children();
		}

		/// <summary>
		/// Escapes text for an XML element.
		/// </summary>
		public static string Escape(string value)
		{
			return SecurityElement.Escape(value ?? "");
		}

		/// <summary>
		/// Turns the XML escapes of a text back into characters.
		/// </summary>
		public static string Unescape(string value)
		{
			return System.Net.WebUtility.HtmlDecode(value ?? "");
		}
	}
}
