namespace rqo150v
{
	/// <summary>
	/// The transactions a payment is applied to (QBAppliedToTxnLine lines).
	/// </summary>
	internal sealed class QBAppliedToTxnList : QBLineList
	{
		internal QBAppliedToTxnList(object owner, string lineName, string groupName, string lineRetName, string groupRetName, int addMode, int modMode, int queryMode) : base(owner, lineName, groupName, lineRetName, groupRetName, addMode, modMode, queryMode)
		{
		}

		public override void AddLine(string reference)
		{
			QBAppliedToTxnLine line = new QBAppliedToTxnLine(reference);
			line.SetElement(lineElement);
			line.SetRetElement(lineRetElement);
			Entries().Add(line);
		}

		/// <summary>
		/// Loads the lines from the returned record the document holds.
		/// </summary>
		public void LoadFromRecord(XmlPathDocument document)
		{
			if (document.HasElement("/[1]"))
			{
				document.MoveTo("/[1]");
				Load(document);
			}
		}
	}
}
