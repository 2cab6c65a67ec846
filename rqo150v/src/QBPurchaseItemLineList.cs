namespace rqo150v
{
	/// <summary>
	/// The item lines of a bill-like transaction.
	/// </summary>
	internal sealed class QBPurchaseItemLineList : QBItemLineList
	{
		internal QBPurchaseItemLineList(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, groupName, lineRetName, groupRetName, addMode, modMode, queryMode)
		{
		}
	}
}
