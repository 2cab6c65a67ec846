using System.Collections.Generic;
using System.Xml;

namespace rgo150k
{
	/// <summary>
	/// A SOAP 1.1 envelope built from paths, and the rows of a SOAP response. A path names elements
	/// from the header (L) or the body (Y) with '/', and an attribute after '@'; an element given an
	/// xmlns is made in that namespace, and its children with it.
	/// </summary>
	internal class SoapEnvelope
	{
		private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
		private ScriptItem item;
		private XmlDocument document = new XmlDocument();
		private XmlElement envelope;
		private XmlElement header;
		private XmlElement body;

		public SoapEnvelope(ScriptItem item)
		{
			this.item = item;
			envelope = document.CreateElement("soap", "Envelope", SoapNamespace);
			header = document.CreateElement("soap", "Header", SoapNamespace);
			body = document.CreateElement("soap", "Body", SoapNamespace);
			document.AppendChild(envelope);
			envelope.AppendChild(header);
			envelope.AppendChild(body);
		}

		/// <summary>
		/// An attribute of the envelope, such as a namespace declaration.
		/// </summary>
		public void SetEnvelopeAttribute(string name, string value)
		{
			envelope.SetAttribute(name, value);
		}

		public void SetHeader(string path, string value)
		{
			Set(header, path, value);
		}

		public void SetBody(string path, string value)
		{
			Set(body, path, value);
		}

		private void Set(XmlElement parent, string path, string value)
		{
			string attribute = null;
			int atIndex = path.IndexOf('@');
			if (atIndex >= 0)
			{
				attribute = path.Substring(atIndex + 1);
				path = path.Substring(0, atIndex);
			}
			string[] names = path.Split('/');
			for (int i = 0; i < names.Length; i++)
			{
				XmlElement child = null;
				foreach (XmlNode node in parent.ChildNodes)
				{
					if (node is XmlElement && node.LocalName == names[i])
					{
						child = (XmlElement)node;
					}
				}
				if (child == null)
				{
					string namespaceUri = parent == header || parent == body ? "" : parent.NamespaceURI;
					if (i == names.Length - 1 && attribute == "xmlns")
					{
						namespaceUri = value;
					}
					child = document.CreateElement(names[i], namespaceUri);
					parent.AppendChild(child);
				}
				parent = child;
			}
			if (attribute == null)
			{
				parent.InnerText = value ?? "";
			}
			else if (attribute != "xmlns")
			{
				parent.SetAttribute(attribute, value);
			}
		}

		public string GetXml()
		{
			return document.OuterXml;
		}

		/// <summary>
		/// Each element at rowPath is a row: its leaf elements are columns named by their path below
		/// it joined with '_' (a repeated one gives several values), and every row also gets the value
		/// at each path of pathMap under the column it maps to. A row goes through the operation's
		/// row hook when hook is set and the operation has one; otherwise it is emitted as it is.
		/// </summary>
		public void EmitRows(string response, NameValueTable pathMap, string rowPath, bool hook)
		{
			XmlDocument reply = new XmlDocument();
			reply.LoadXml(response);
			Dictionary<string, string> mapped = new Dictionary<string, string>();
			KeyEnumerator paths = pathMap.EnumerateKeys();
			while (paths.MoveNext())
			{
				string path = (string)paths.CurrentKey();
				List<XmlElement> found = Select(reply, path);
				if (found.Count > 0)
				{
					mapped[(string)pathMap.Get(path)] = found[0].InnerText;
				}
			}
			IRowHook rowHook = hook ? item.GetContext("operation") as IRowHook : null;
			foreach (XmlElement entry in Select(reply, rowPath))
			{
				AttributeMap row = item.GetRow();
				Flatten(entry, "", row);
				foreach (KeyValuePair<string, string> value in mapped)
				{
					row.Set(value.Key, value.Value);
				}
				if (rowHook != null)
				{
					rowHook.HandleRow(item);
				}
				else
				{
					item.EmitRow();
				}
			}
		}

		private static void Flatten(XmlElement element, string prefix, AttributeMap row)
		{
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child == null)
				{
					continue;
				}
				string name = prefix + child.LocalName;
				if (child.SelectSingleNode("*") == null)
				{
					row.SetAt(name, child.InnerText, row.Count(name));
				}
				else
				{
					Flatten(child, name + "_", row);
				}
			}
		}

		/// <summary>
		/// The elements at a path of local names from the root, such as /Envelope/Body/x.
		/// </summary>
		private static List<XmlElement> Select(XmlDocument document, string path)
		{
			string[] names = path.Trim('/').Split('/');
			List<XmlElement> found = new List<XmlElement>();
			if (document.DocumentElement.LocalName == names[0])
			{
				found.Add(document.DocumentElement);
			}
			for (int i = 1; i < names.Length; i++)
			{
				List<XmlElement> next = new List<XmlElement>();
				foreach (XmlElement parent in found)
				{
					foreach (XmlNode node in parent.ChildNodes)
					{
						if (node is XmlElement && node.LocalName == names[i])
						{
							next.Add((XmlElement)node);
						}
					}
				}
				found = next;
			}
			return found;
		}
	}
}
