namespace rqo150v
{
	/// <summary>
	/// The receive-payment component the receive-payment builders fill: the payment and its AppliedTo
	/// lines by index.
	/// </summary>
	internal sealed class QBReceivePaymentComponent : QBComponent
	{
		/// <summary>
		/// Hides the base field with the concrete type. Both fields point at the one payment passed
		/// to the base constructor, so calls here need no casts.
		/// </summary>
		internal new QBReceivePayment entity;

		public QBReceivePaymentComponent() : this(new QBReceivePayment(null))
		{
		}

		/// <summary>
		/// Handing the same payment to the base and to entity keeps the two views of one object in
		/// step.
		/// </summary>
		private QBReceivePaymentComponent(QBReceivePayment payment) : base(payment)
		{
			entity = payment;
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

		public void SetApplyMode(int mode)
		{
			entity.Apply(mode);
		}

		public int GetApplyMode()
		{
			return entity.applyMode;
		}

		/// <summary>
		/// Entries are cast to QBAppliedToTxnLine. An index outside 0 to count-1 fails in the list
		/// indexer.
		/// </summary>
		private QBAppliedToTxnLine Line(int index)
		{
			return (QBAppliedToTxnLine) entity.lines.Entries()[index];
		}

		/// <summary>
		/// The number of AppliedTo lines.
		/// </summary>
		public int GetLineCount()
		{
			return entity.lines.Entries().Count;
		}

		/// <summary>
		/// Appends an AppliedTo line.
		/// </summary>
		public void AppendLine()
		{
			// The new line goes at the end, so its index is the count read before this call.
			entity.lines.AddLine("");
		}

		public void RemoveLine(int index)
		{
			// Later lines shift down by one. After removing index 1 of three lines, the old index
			// 2 is read as index 1.
			entity.lines.Entries().RemoveAt(index);
		}

		public void ClearLines()
		{
			entity.lines.Entries().Clear();
		}

		public void SetCustomerName(string value)
		{
			// Setters pass "Name=value" and getters pass "Name". A null value concatenates to
			// "CustomerName=" with nothing after it.
			EntitySetting("CustomerName=" + value);
		}

		public string GetCustomerName()
		{
			return EntitySetting("CustomerName");
		}

		public void SetCustomerId(string value)
		{
			EntitySetting("CustomerId=" + value);
		}

		public string GetCustomerId()
		{
			return EntitySetting("CustomerId");
		}

		public void SetAmount(string value)
		{
			EntitySetting("Amount=" + value);
		}

		public string GetAmount()
		{
			return EntitySetting("Amount");
		}

		public void SetARAccountId(string value)
		{
			EntitySetting("ARAccountId=" + value);
		}

		public string GetARAccountId()
		{
			return EntitySetting("ARAccountId");
		}

		public void SetARAccountName(string value)
		{
			EntitySetting("ARAccountName=" + value);
		}

		public string GetARAccountName()
		{
			return EntitySetting("ARAccountName");
		}

		public void SetDepositToAccountId(string value)
		{
			EntitySetting("DepositToAccountId=" + value);
		}

		public string GetDepositToAccountId()
		{
			return EntitySetting("DepositToAccountId");
		}

		public void SetDepositToAccountName(string value)
		{
			EntitySetting("DepositToAccountName=" + value);
		}

		public string GetDepositToAccountName()
		{
			return EntitySetting("DepositToAccountName");
		}

		public void SetMemo(string value)
		{
			EntitySetting("Memo=" + value);
		}

		public string GetMemo()
		{
			return EntitySetting("Memo");
		}

		public void SetRefNumber(string value)
		{
			EntitySetting("RefNumber=" + value);
		}

		public string GetRefNumber()
		{
			return EntitySetting("RefNumber");
		}

		public void SetPaymentMethodName(string value)
		{
			EntitySetting("PaymentMethodName=" + value);
		}

		public string GetPaymentMethodName()
		{
			return EntitySetting("PaymentMethodName");
		}

		public void SetPaymentMethodId(string value)
		{
			EntitySetting("PaymentMethodId=" + value);
		}

		public string GetPaymentMethodId()
		{
			return EntitySetting("PaymentMethodId");
		}

		public void SetTransactionDate(string value)
		{
			EntitySetting("TransactionDate=" + value);
		}

		public string GetTransactionDate()
		{
			return EntitySetting("TransactionDate");
		}

		/// <summary>
		/// Only a getter is offered for UnusedPayment.
		/// </summary>
		public string GetUnusedPayment()
		{
			return EntitySetting("UnusedPayment");
		}

		public void SetLineTxnId(int index, string value)
		{
			Line(index).SetTxnId(value);
		}

		public string GetLineTxnId(int index)
		{
			return Line(index).TxnId();
		}

		/// <summary>
		/// The applied amount maps to the line's credit-memo applied amount, and the credit txn id
		/// below maps to its credit-memo id.
		/// </summary>
		public void SetLineAppliedAmount(int index, string value)
		{
			Line(index).SetCreditMemoAppliedAmount(value);
		}

		public string GetLineAppliedAmount(int index)
		{
			return Line(index).CreditMemoAppliedAmount();
		}

		public void SetLineCreditTxnId(int index, string value)
		{
			Line(index).SetCreditMemoId(value);
		}

		public string GetLineCreditTxnId(int index)
		{
			return Line(index).CreditMemoId();
		}

		public void SetLineDiscountAccountId(int index, string value)
		{
			Line(index).SetDiscountAccountId(value);
		}

		public string GetLineDiscountAccountId(int index)
		{
			return Line(index).DiscountAccountId();
		}

		public void SetLineDiscountAccountName(int index, string value)
		{
			Line(index).SetDiscountAccountName(value);
		}

		public string GetLineDiscountAccountName(int index)
		{
			return Line(index).DiscountAccountName();
		}

		public void SetLineDiscountAmount(int index, string value)
		{
			Line(index).SetDiscountAmount(value);
		}

		public string GetLineDiscountAmount(int index)
		{
			return Line(index).DiscountAmount();
		}

		public void SetLinePaymentAmount(int index, string value)
		{
			Line(index).SetPaymentAmount(value);
		}

		public string GetLinePaymentAmount(int index)
		{
			return Line(index).PaymentAmount();
		}

		public string GetLineAmount(int index)
		{
			return Line(index).Amount();
		}

		public string GetLineBalanceRemaining(int index)
		{
			return Line(index).BalanceRemaining();
		}

		public string GetLineRefNumber(int index)
		{
			return Line(index).RefNumber();
		}

		public string GetLineTxnDate(int index)
		{
			return Line(index).TxnDate();
		}

		public string GetLineTxnType(int index)
		{
			return Line(index).TxnType();
		}
	}
}
