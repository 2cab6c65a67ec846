using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// The CreditCardTxnInfo aggregate, held as its inner XML, with its sub-fields reached by name in
	/// CreditCardTxnInputInfo or CreditCardTxnResultInfo. A value equal to the marker given to i() counts
	/// as not set.
	/// </summary>
	internal sealed class QBCreditCardTxnInfoField : QBField
	{
		public QBCreditCardTxnInfoField(object owner, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
		}

		/// <summary>
		/// Sets the marker value that stands for "not set" and clears the field to it.
		/// </summary>
		public void SetUnsetMarker(string marker)
		{
			defaultValue = marker;
			value = marker;
			isSet = false;
		}

		public void SetXml(string xml)
		{
			value = xml ?? "";
			isSet = value.Length > 0 && value != defaultValue;
		}

		internal override string ValueXml()
		{
			return isSet ? value : "";
		}

		internal override void LoadXml(string xml)
		{
			SetXml(xml);
		}

		private XmlDocument Parsed()
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml("<" + element + ">" + ValueXml() + "</" + element + ">");
			return document;
		}

		public string SubFieldValue(string subField)
		{
			XmlNode node = Parsed().DocumentElement.SelectSingleNode("*/" + subField);
			return node == null ? "" : node.InnerText;
		}

		/// <summary>
		/// Sets a sub-field where it is, or adds it to CreditCardTxnInputInfo.
		/// </summary>
		public void SetSubFieldValue(string subField, string text)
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
			SetXml(document.DocumentElement.InnerXml);
		}

		internal override string Text()
		{
			return ValueXml();
		}

		internal override void Text(string text)
		{
			SetXml(text);
		}
	}
}
