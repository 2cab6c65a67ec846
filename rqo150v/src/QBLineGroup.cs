namespace rqo150v
{
	/// <summary>
	/// An item-group line of a line collection: the group item, its quantity and unit of measure; as
	/// returned also its description, total and member lines. On add it is written as XxxGroupAdd; on
	/// modify as XxxGroupMod with its member lines as XxxMod lines. s keeps the XML it was loaded from.
	/// </summary>
	internal sealed class QBLineGroup : QBAggregateField
	{
		internal QBRefField group;
		internal QBItemLineList members;
		internal string sourceXml = "";

		public QBLineGroup(QBLineList lines, string xml) : base(lines, lines.groupElement, lines.groupElement, 1, 1, 2)
		{
			group = new QBRefField(this, "", "ItemGroup", "ItemGroupRef", 0, 1, 2);
			members = new QBItemLineList(this, lines.lineElement, "", lines.lineRetElement, "", 2, 1, 2);
			subFields = new QBField[]
			{
				new QBTextField(this, "", "LineId", "TxnLineID", 2, 0, 2),
				group,
				new QBTextField(this, "", "Description", "Desc", 2, 2, 2),
				new QBDecimalField(this, "", "Quantity", "Quantity", 1, 1, 2),
				new QBTextField(this, "", "UnitOfMeasure", "UnitOfMeasure", 1, 1, 2, 31),
				new QBMoneyField(this, "", "TotalAmount", "TotalAmount", 2, 2, 2),
				members
			};
			subFieldCount = subFields.Length;
			LoadXml(xml);
		}

		internal override void LoadXml(string xml)
		{
			sourceXml = xml ?? "";
			base.LoadXml(xml);
			XmlPathDocument document = new XmlPathDocument();
			document.Load("<r>" + sourceXml + "</r>");
			document.MoveTo("/[1]");
			members.Load(document);
		}
	}
}
