namespace rqo150v
{
	/// <summary>
	/// A time-tracking transaction, its fields in the order of TimeTrackingAdd.
	/// </summary>
	internal sealed class QBTimeTracking : QBTransactionModel
	{
		public QBTimeTracking(object owner) : base(owner)
		{
			CreateFields();
		}

		internal override string EntityName()
		{
			return "TimeTracking";
		}

		protected internal override void CreateFields()
		{
			// BillableStatus needs version 2.0. It is built apart so its minimum version is set
			// before it takes the last slot.
			QBTextField billableStatus = new QBTextField(this, "", "BillableStatus", "BillableStatus", 1, 1, 2);
			billableStatus.SetMinimumVersion("2.0");
			// The array order is the order of TimeTrackingAdd, so new fields must go in their
			// place in that order.
			slots = new QBField[]
			{
				new QBTextField(this, "", "Id", "TxnID", 2, 0, 2),
				new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new QBIntegerField(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				new QBDateField(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new QBRefField(this, "", "Employee", "EntityRef", 0, 1, 2),
				new QBRefField(this, "", "Customer", "CustomerRef", 1, 1, 2),
				new QBRefField(this, "", "ServiceItem", "ItemServiceRef", 1, 1, 2),
				new QBTextField(this, "", "Duration", "Duration", 0, 1, 2),
				new QBRefField(this, "", "Class", "ClassRef", 1, 1, 2),
				new QBRefField(this, "", "PayrollWageItem", "PayrollItemWageRef", 1, 1, 2),
				new QBTextField(this, "", "Notes", "Notes", 1, 1, 2, 4095),
				billableStatus
			};
			// slotCount must match slots after any change to the array.
			slotCount = slots.Length;
		}
	}
}
