namespace rqo150v
{
	/// <summary>
	/// A payment received from a customer, its fields in the order of ReceivePaymentAdd (with the
	/// returned ones in the order of ReceivePaymentRet). It is applied automatically (IsAutoApply) or
	/// to the transactions of its AppliedToTxn lines.
	/// </summary>
	internal sealed class QBReceivePayment : QBTransactionModel
	{
		internal QBBoolField autoApply;
		internal QBAppliedToTxnList lines;
		internal int applyMode;

		public QBReceivePayment(object owner) : base(owner)
		{
			CreateFields();
		}

		internal override string EntityName()
		{
			return "ReceivePayment";
		}

		protected internal override void CreateFields()
		{
			autoApply = new QBBoolField(this, false, "IsAutoApply", "IsAutoApply", 1, 2, 2);
			lines = new QBAppliedToTxnList(this, "AppliedToTxn", "", "AppliedToTxnRet", "", 1, 1, 2);
			slots = new QBField[]
			{
				new QBTextField(this, "", "Id", "TxnID", 2, 0, 2),
				new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new QBIntegerField(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				new QBRefField(this, "", "Customer", "CustomerRef", 0, 1, 2),
				new QBRefField(this, "", "ARAccount", "ARAccountRef", 1, 1, 2),
				new QBDateField(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new QBTextField(this, "", "RefNumber", "RefNumber", 1, 1, 2, 20),
				new QBMoneyField(this, "", "Amount", "TotalAmount", 1, 1, 2),
				new QBRefField(this, "", "PaymentMethod", "PaymentMethodRef", 1, 1, 2),
				new QBTextField(this, "", "Memo", "Memo", 1, 1, 2, 4095),
				new QBRefField(this, "", "DepositToAccount", "DepositToAccountRef", 1, 1, 2),
				new QBMoneyField(this, "", "UnusedPayment", "UnusedPayment", 2, 2, 0),
				autoApply,
				lines
			};
			slotCount = slots.Length;
		}

		/// <summary>
		/// 1 keeps the payment for future transactions, 2 applies it to existing ones, 3 applies it as the
		/// lines say (IsAutoApply is then left out).
		/// </summary>
		internal void Apply(int mode)
		{
			applyMode = mode;
			if (mode == 3)
			{
				autoApply.Clear();
			}
			else
			{
				autoApply.SetValue(mode == 2);
			}
		}
	}
}
