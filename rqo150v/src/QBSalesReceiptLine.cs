namespace rqo150v
{
	internal sealed class QBSalesReceiptLine : QBGroupedItemLine
	{
		public QBSalesReceiptLine()
		{
			this.NameLine("SalesReceiptLine", 1, 1, 2);
		}

		public QBSalesReceiptLine(string id) : this()
		{
			LoadXml(id);
			sourceXml = id;
		}

		/// <summary>
		/// Element names are set after base setup so they override the base defaults for this line
		/// type.
		/// </summary>
		protected internal override void CreateFields()
		{
			base.CreateFields();
			this.SetElement("SalesReceiptLine");
			SetGroupElement("SalesReceiptLineGroup");
			this.SetRetElement("SalesReceiptLineRet");
			this.SetGroupRetElement("SalesReceiptLineGroupRet");
		}
	}
}
