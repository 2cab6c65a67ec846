namespace rqo150v
{
	/// <summary>
	/// A statement charge, its fields in the order of ChargeAdd (with the returned ones in the order
	/// of ChargeRet).
	/// </summary>
	internal sealed class QBCharge : QBTransactionModel
	{
		public QBCharge(object owner) : base(owner)
		{
			CreateFields();
		}

		internal override string EntityName()
		{
			return "Charge";
		}

		protected internal override void CreateFields()
		{
			// Each slot index is the field's position in this initializer, so inserting an entry
			// shifts every index after it. The returned-only fields sit among the add fields.
			slots = new QBField[]
			{
				new QBTextField(this, "", "Id", "TxnID", 2, 0, 2),
				new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new QBIntegerField(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				new QBRefField(this, "", "Customer", "CustomerRef", 0, 1, 2),
				new QBDateField(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new QBTextField(this, "", "RefNumber", "RefNumber", 1, 1, 2, 11),
				new QBRefField(this, "", "Item", "ItemRef", 1, 1, 2),
				new QBDecimalField(this, "", "Quantity", "Quantity", 1, 1, 2),
				new QBTextField(this, "", "UnitOfMeasure", "UnitOfMeasure", 1, 1, 2, 31),
				new QBDecimalField(this, "", "Rate", "Rate", 1, 1, 2),
				new QBMoneyField(this, "", "Amount", "Amount", 1, 1, 2),
				new QBMoneyField(this, "", "Balance", "BalanceRemaining", 2, 2, 0),
				new QBTextField(this, "", "Description", "Desc", 1, 1, 2, 4095),
				new QBRefField(this, "", "ARAccount", "ARAccountRef", 1, 1, 2),
				new QBRefField(this, "", "Class", "ClassRef", 1, 1, 2),
				new QBDateField(this, "", "BilledDate", "BilledDate", 1, 1, 2),
				new QBDateField(this, "", "DueDate", "DueDate", 1, 1, 2),
				new QBBoolField(this, false, "IsPaid", "IsPaid", 2, 2, 0)
			};
			// The count is taken from the array, so it always matches the number of entries.
			slotCount = slots.Length;
		}
	}
}
