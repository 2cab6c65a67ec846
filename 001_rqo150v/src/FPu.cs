using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// The CreditCardTxnInfo aggregate, held as its inner XML, with its sub-fields reached by name in
	/// CreditCardTxnInputInfo or CreditCardTxnResultInfo. A value equal to the marker given to i() counts
	/// as not set.
	/// </summary>
	internal sealed class FPu : FRl
	{
		public FPu(object owner, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
		}

		/// <summary>
		/// Sets the marker value that stands for "not set" and clears the field to it.
		/// </summary>
		public void i(string marker)
		{
			defaultValue = marker;
			value = marker;
			isSet = false;
		}

		public void g(string xml)
		{
			value = xml ?? "";
			isSet = value.Length > 0 && value != defaultValue;
		}

		internal override string xH()
		{
			return isSet ? value : "";
		}

		internal override void KG(string xml)
		{
			g(xml);
		}

		private XmlDocument Parsed()
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml("<" + element + ">" + xH() + "</" + element + ">");
			return document;
		}

		public string Q(string subField)
		{
			XmlNode node = Parsed().DocumentElement.SelectSingleNode("*/" + subField);
			return node == null ? "" : node.InnerText;
		}

		/// <summary>
		/// Sets a sub-field where it is, or adds it to CreditCardTxnInputInfo.
		/// </summary>
		public void U(string subField, string text)
		{
			XmlDocument document = Parsed();
			XmlNode node = document.DocumentElement.SelectSingleNode("*/" + subField);
			if (node == null)
			{
				XmlNode input = document.DocumentElement.SelectSingleNode("CreditCardTxnInputInfo");
				if (input == null)
				{
					input = document.DocumentElement.AppendChild(document.CreateElement("CreditCardTxnInputInfo"));
				}
				node = input.AppendChild(document.CreateElement(subField));
			}
			node.InnerText = text ?? "";
			g(document.DocumentElement.InnerXml);
		}

		internal override string Text()
		{
			return xH();
		}

		internal override void Text(string text)
		{
			g(text);
		}
	}
}
