namespace rqo150v
{
	/// <summary>
	/// The expense lines of a transaction.
	/// </summary>
	internal sealed class QBExpenseLineList : QBLineList
	{
		internal QBExpenseLineList(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, groupName, lineRetName, groupRetName, addMode, modMode, queryMode)
		{
		}

		public override void AddLine(string reference)
		{
			QBExpenseLine line = new QBExpenseLine(reference);
			line.SetElement(lineElement);
			line.SetRetElement(lineRetElement);
			Entries().Add(line);
		}

		/// <summary>
		/// The line at the index, or null when there is none.
		/// </summary>
		public IExpenseLine LineAt(int index)
		{
			return index >= 0 && index < Entries().Count ? (IExpenseLine) Entries()[index] : null;
		}
	}
}
