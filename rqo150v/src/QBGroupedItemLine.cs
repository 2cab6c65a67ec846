namespace rqo150v
{
	/// <summary>
	/// An item line of a sales collection, which also knows the element names of its item-group lines.
	/// s keeps the response XML it was made from.
	/// </summary>
	internal class QBGroupedItemLine : QBItemLine
	{
		protected internal string groupElement = "";
		protected internal string groupRetElement = "";
		protected internal string sourceXml = "";

		public QBGroupedItemLine()
		{
		}

		public QBGroupedItemLine(string xml)
		{
			LoadXml(xml);
			sourceXml = xml;
		}

		public void SetGroupElement(string groupName)
		{
			groupElement = groupName;
		}

		public void SetGroupRetElement(string groupRetName)
		{
			groupRetElement = groupRetName;
		}
	}
}
