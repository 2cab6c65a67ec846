namespace rqo150v
{
	/// <summary>
	/// The transactions linked to this one, as returned (read only): each entry is the inner XML of a
	/// LinkedTxn element.
	/// </summary>
	internal sealed class QBLinkedTxnList : QBLineList
	{
		internal QBLinkedTxnList(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, groupName, lineRetName, groupRetName, addMode, modMode, queryMode)
		{
		}

		public override void AddLine(string reference)
		{
			Entries().Add(reference);
		}
	}
}
