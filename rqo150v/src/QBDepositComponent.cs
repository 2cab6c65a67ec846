namespace rqo150v
{
	/// <summary>
	/// The deposit component the deposit builders fill: the deposit, its cash back and its lines by
	/// index.
	/// </summary>
	internal sealed class QBDepositComponent : QBComponent
	{
		/// <summary>
		/// Hides the base entity with the typed deposit. Both point to the same object, set in the
		/// private constructor.
		/// </summary>
		internal new QBDeposit entity;

		public QBDepositComponent() : this(new QBDeposit(null))
		{
		}

		private QBDepositComponent(QBDeposit deposit) : base(deposit)
		{
			entity = deposit;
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
			return entity.lastResponse;
		}

		private QBDeposit.Line Line(int index)
		{
			// An index outside 0 to GetLineCount() - 1 throws.
			return (QBDeposit.Line) entity.lines.Entries()[index];
		}

		/// <summary>
		/// The number of lines.
		/// </summary>
		public int GetLineCount()
		{
			return entity.lines.Entries().Count;
		}

		/// <summary>
		/// Removes all lines.
		/// </summary>
		public void ClearLines()
		{
			entity.lines.Entries().Clear();
		}

		/// <summary>
		/// Appends a line.
		/// </summary>
		public void AppendLine()
		{
			// The new line is built from empty XML, so every field starts at its default.
			entity.lines.AddLine("");
		}

		public void RemoveLine(int index)
		{
			// Later lines move down one place. Removing index 1 of three lines makes the old index
			// 2 become index 1.
			entity.lines.Entries().RemoveAt(index);
		}

		public void SetCashBackAccountName(string value)
		{
			((QBRefField) entity.cashBack.subFields[1]).SetFullName(value);
		}

		public string GetCashBackAccountName()
		{
			return ((QBRefField) entity.cashBack.subFields[1]).FullName();
		}

		public void SetCashBackAccountId(string value)
		{
			((QBRefField) entity.cashBack.subFields[1]).SetListId(value);
		}

		public string GetCashBackAccountId()
		{
			return ((QBRefField) entity.cashBack.subFields[1]).ListId();
		}

		public void SetCashBackAmount(string value)
		{
			// The cash back amount and memo are reached by sub-field name, not by position.
			entity.cashBack.SetSubFieldValue("Amount", value);
		}

		public string GetCashBackAmount()
		{
			return entity.cashBack.SubFieldValue("Amount");
		}

		public void SetCashBackMemo(string value)
		{
			entity.cashBack.SetSubFieldValue("Memo", value);
		}

		public string GetCashBackMemo()
		{
			return entity.cashBack.SubFieldValue("Memo");
		}

		public string GetCashBackLineId()
		{
			// The cash back line id has a getter only.
			return entity.cashBack.SubFieldValue("LineId");
		}

		public void SetDepositToAccountName(string value)
		{
			EntitySetting("DepositToAccountName=" + value);
		}

		public string GetDepositToAccountName()
		{
			return EntitySetting("DepositToAccountName");
		}

		public void SetDepositToAccountId(string value)
		{
			EntitySetting("DepositToAccountId=" + value);
		}

		public string GetDepositToAccountId()
		{
			return EntitySetting("DepositToAccountId");
		}

		public void SetMemo(string value)
		{
			EntitySetting("Memo=" + value);
		}

		public string GetMemo()
		{
			return EntitySetting("Memo");
		}

		public void SetTransactionDate(string value)
		{
			EntitySetting("TransactionDate=" + value);
		}

		public string GetTransactionDate()
		{
			return EntitySetting("TransactionDate");
		}

		public string GetTotal()
		{
			// The total has a getter only.
			return EntitySetting("Total");
		}

		public void SetLineAccountName(int index, string value)
		{
			// Line references are reached through Reference. Plain line values go through
			// SetSubFieldValue.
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

		public void SetLineCheckNumber(int index, string value)
		{
			Line(index).SetSubFieldValue("CheckNumber", value);
		}

		public string GetLineCheckNumber(int index)
		{
			return Line(index).SubFieldValue("CheckNumber");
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

		public void SetLineMemo(int index, string value)
		{
			Line(index).SetSubFieldValue("Memo", value);
		}

		public string GetLineMemo(int index)
		{
			return Line(index).SubFieldValue("Memo");
		}

		public void SetLinePaymentId(int index, string value)
		{
			Line(index).SetSubFieldValue("PaymentId", value);
		}

		public string GetLinePaymentId(int index)
		{
			return Line(index).SubFieldValue("PaymentId");
		}

		public void SetLinePaymentLineId(int index, string value)
		{
			Line(index).SetSubFieldValue("PaymentLineId", value);
		}

		public string GetLinePaymentLineId(int index)
		{
			return Line(index).SubFieldValue("PaymentLineId");
		}

		public void SetLinePaymentMethodName(int index, string value)
		{
			Line(index).Reference("PaymentMethod").SetFullName(value);
		}

		public string GetLinePaymentMethodName(int index)
		{
			return Line(index).Reference("PaymentMethod").FullName();
		}

		public void SetLinePaymentMethodId(int index, string value)
		{
			Line(index).Reference("PaymentMethod").SetListId(value);
		}

		public string GetLinePaymentMethodId(int index)
		{
			return Line(index).Reference("PaymentMethod").ListId();
		}

		public void SetLineLineId(int index, string value)
		{
			Line(index).SetSubFieldValue("LineId", value);
		}

		public string GetLineLineId(int index)
		{
			return Line(index).SubFieldValue("LineId");
		}

		public string GetLineRefId(int index)
		{
			// The ref id of a line has a getter only.
			return Line(index).SubFieldValue("RefId");
		}
	}
}
