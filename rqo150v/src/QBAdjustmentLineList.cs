namespace rqo150v
{
	/// <summary>
	/// The lines of an inventory adjustment (QBAdjustmentLine lines).
	/// </summary>
	internal sealed class QBAdjustmentLineList : QBLineList
	{
		internal QBAdjustmentLineList(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, groupName, lineRetName, groupRetName, addMode, modMode, queryMode)
		{
		}

		/// <summary>
		/// Each new line receives the list's line and return element names before it joins
		/// Entries().
		/// </summary>
		public override void AddLine(string reference)
		{
			QBAdjustmentLine line = new QBAdjustmentLine(reference);
			line.SetItemName(lineElement);
			line.SetRetElement(lineRetElement);
			Entries().Add(line);
		}
	}
}
