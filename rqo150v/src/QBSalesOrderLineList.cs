namespace rqo150v
{
	/// <summary>
	/// The lines of a sales order.
	/// </summary>
	internal sealed class QBSalesOrderLineList : QBItemLineList
	{
		internal QBSalesOrderLineList(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, groupName, lineRetName, groupRetName, addMode, modMode, queryMode)
		{
		}

		/// <summary>
		/// Each new line takes the four element names of this list before it is added, so no entry
		/// in Entries lacks them.
		/// </summary>
		public override void AddLine(string reference)
		{
			QBSalesOrderLine line = new QBSalesOrderLine(reference);
			line.SetElement(lineElement);
			line.SetRetElement(lineRetElement);
			line.SetGroupElement(groupElement);
			line.SetGroupRetElement(groupRetElement);
			Entries().Add(line);
		}
	}
}
