using System.Collections;

namespace rqo150v
{
	internal sealed class QBSalesReceiptLineList : QBItemLineList
	{
		internal QBSalesReceiptLineList(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addFlag, int modFlag, int retFlag) : base(owner, lineName, groupName, lineRetName, groupRetName, addFlag, modFlag, retFlag)
		{
		}

		/// <summary>
		/// The line list is created on first use, and each id adds a sales receipt line.
		/// </summary>
		public override void AddLine(string id)
		{
			bool isMissing = this.entries == null;
			if (isMissing)
			{
				this.entries = new ArrayList();
			}
			this.entries.Add(new QBSalesReceiptLine(id));
		}
	}
}
