namespace rqo150v
{
	/// <summary>
	/// The journal-entry component the journal-entry builders fill: the entry and its debit and credit
	/// lines by index.
	/// </summary>
	internal sealed class QBJournalEntryComponent : QBComponent
	{
		/// <summary>
		/// This hides the base entity member, so the methods below reach the journal entry's own
		/// fields, such as adjustment and lines, without a cast.
		/// </summary>
		internal new QBJournalEntry entity;

		/// <summary>
		/// The entry has no owner. It is passed to the base component and kept as entity.
		/// </summary>
		public QBJournalEntryComponent() : this(new QBJournalEntry(null))
		{
		}

		private QBJournalEntryComponent(QBJournalEntry entry) : base(entry)
		{
			entity = entry;
		}

		public string Option(string setting)
		{
			return Setting(setting);
		}

		public void Add()
		{
			entity.Add();
		}

		public void Read(string id)
		{
			entity.Get(id);
		}

		public string GetId()
		{
			return EntitySetting("Id");
		}

		public void SetCustomField(string name, string value)
		{
			CustomField(name, value);
		}

		public string GetRequestText()
		{
			return RequestText();
		}

		public string GetResponse()
		{
			// This is the raw text of the last response the entity received.
			return entity.lastResponse;
		}

		/// <summary>
		/// 0 not set, 1 an adjustment, 2 not an adjustment.
		/// </summary>
		public void SetIsAdjustment(int value)
		{
			// Any value outside 0..2 makes the field throw RequestException 104, and the state
			// stays as it was.
			entity.adjustment.SetState(value);
		}

		public int GetIsAdjustment()
		{
			return entity.adjustment.State();
		}

		private QBJournalEntry.Line Line(int index)
		{
			// Indexes are 0-based, in the order lines were appended or loaded. No range check is
			// made here.
			return (QBJournalEntry.Line) entity.lines.Entries()[index];
		}

		/// <summary>
		/// The number of lines.
		/// </summary>
		public int GetLineCount()
		{
			return entity.lines.Entries().Count;
		}

		/// <summary>
		/// Appends a line.
		/// </summary>
		public void AppendLine()
		{
			// An empty reference gives a line with no fields set, typed as a debit.
			entity.lines.AddLine("");
		}

		/// <summary>
		/// Removes all lines.
		/// </summary>
		public void ClearLines()
		{
			entity.lines.Entries().Clear();
		}

		public void RemoveLine(int index)
		{
			// Removing a line shifts every later index down by one.
			entity.lines.Entries().RemoveAt(index);
		}

		/// <summary>
		/// 0 debit, 1 credit.
		/// </summary>
		public void SetLineType(int index, int type)
		{
			// The type is not range-checked here. Any value other than 0 is written as a credit.
			Line(index).type = type;
		}

		public int GetLineType(int index)
		{
			return Line(index).type;
		}

		public void SetLineBillableStatus(int index, int status)
		{
			// Status 0 clears the field. Any other status is stored by its BillableStatuses name.
			Line(index).SetSubFieldValue("BillableStatus", status == 0 ? "" : BillableStatuses.GetName(status));
		}

		public int GetLineBillableStatus(int index)
		{
			string status = Line(index).SubFieldValue("BillableStatus");
			// An empty field reads back as 0, matching what SetLineBillableStatus stores for 0.
			return status.Length == 0 ? 0 : BillableStatuses.Parse(status);
		}

		public void SetRefNumber(string value)
		{
			// EntitySetting with "name=value" sets a field, and with the name alone it returns the
			// value.
			EntitySetting("RefNumber=" + value);
		}

		public string GetRefNumber()
		{
			return EntitySetting("RefNumber");
		}

		public void SetTransactionDate(string value)
		{
			// The date text is passed on as given; no format conversion happens here.
			EntitySetting("TransactionDate=" + value);
		}

		public string GetTransactionDate()
		{
			return EntitySetting("TransactionDate");
		}

		public void SetLineLineId(int index, string value)
		{
			Line(index).SetSubFieldValue("LineId", value);
		}

		public string GetLineLineId(int index)
		{
			return Line(index).SubFieldValue("LineId");
		}

		public void SetLineAccountName(int index, string value)
		{
			Line(index).Reference("Account").SetFullName(value);
		}

		public string GetLineAccountName(int index)
		{
			return Line(index).Reference("Account").FullName();
		}

		public void SetLineAccountId(int index, string value)
		{
			Line(index).Reference("Account").SetListId(value);
		}

		public string GetLineAccountId(int index)
		{
			return Line(index).Reference("Account").ListId();
		}

		public void SetLineMemo(int index, string value)
		{
			Line(index).SetSubFieldValue("Memo", value);
		}

		public string GetLineMemo(int index)
		{
			return Line(index).SubFieldValue("Memo");
		}

		public void SetLineAmount(int index, string value)
		{
			Line(index).SetSubFieldValue("Amount", value);
		}

		public string GetLineAmount(int index)
		{
			return Line(index).SubFieldValue("Amount");
		}

		public void SetLineEntityName(int index, string value)
		{
			Line(index).Reference("Entity").SetFullName(value);
		}

		public string GetLineEntityName(int index)
		{
			return Line(index).Reference("Entity").FullName();
		}

		public void SetLineEntityId(int index, string value)
		{
			Line(index).Reference("Entity").SetListId(value);
		}

		public string GetLineEntityId(int index)
		{
			return Line(index).Reference("Entity").ListId();
		}

		public void SetLineClassName(int index, string value)
		{
			Line(index).Reference("Class").SetFullName(value);
		}

		public string GetLineClassName(int index)
		{
			return Line(index).Reference("Class").FullName();
		}

		public void SetLineClassId(int index, string value)
		{
			Line(index).Reference("Class").SetListId(value);
		}

		public string GetLineClassId(int index)
		{
			return Line(index).Reference("Class").ListId();
		}

		public void SetLineTaxItemName(int index, string value)
		{
			Line(index).Reference("TaxItem").SetFullName(value);
		}

		public string GetLineTaxItemName(int index)
		{
			return Line(index).Reference("TaxItem").FullName();
		}

		public void SetLineTaxItemId(int index, string value)
		{
			Line(index).Reference("TaxItem").SetListId(value);
		}

		public string GetLineTaxItemId(int index)
		{
			return Line(index).Reference("TaxItem").ListId();
		}
	}
}
