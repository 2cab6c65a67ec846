using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// Reads single values out of a returned record or response: O(name) is the content of the first
	/// element of that name (the inner XML of an aggregate, the text of a value), "" when there is none.
	/// </summary>
	internal sealed class RecordValueReader
	{
		private XmlDocument document = new XmlDocument();

		/// <summary>
		/// "Name=value" settings (EnforceMaxLength): a reader has none that change what it reads.
		/// </summary>
		public string Config(string setting)
		{
			return "";
		}

		public void Load(string xml)
		{
			document = new XmlDocument();
			if (!InputHelper.IsEmpty(xml))
			{
				document.LoadXml(xml.TrimStart().StartsWith("<?") || xml.TrimStart().StartsWith("<QBXML") ? xml : "<r>" + xml + "</r>");
			}
		}

		public string Value(string name)
		{
			XmlNodeList found = document.GetElementsByTagName(name);
			if (found.Count == 0)
			{
				return "";
			}
			XmlNode node = found[0];
			return node.SelectSingleNode("*") == null ? node.InnerText : node.InnerXml;
		}
	}
}
