namespace rqo150v
{
	/// <summary>
	/// A time-tracking transaction, its fields in the order of TimeTrackingAdd.
	/// </summary>
	internal sealed class QBTimeTracking : FRX
	{
		public QBTimeTracking(object owner) : base(owner)
		{
			Kz();
		}

		internal override string KG()
		{
			return "TimeTracking";
		}

		protected internal override void Kz()
		{
			FSH billableStatus = new FSH(this, "", "BillableStatus", "BillableStatus", 1, 1, 2);
			billableStatus.R("2.0");
			K = new FRl[]
			{
				new FSH(this, "", "Id", "TxnID", 2, 0, 2),
				new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new FSP(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				new FSS(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new FPD(this, "", "Employee", "EntityRef", 0, 1, 2),
				new FPD(this, "", "Customer", "CustomerRef", 1, 1, 2),
				new FPD(this, "", "ServiceItem", "ItemServiceRef", 1, 1, 2),
				new FSH(this, "", "Duration", "Duration", 0, 1, 2),
				new FPD(this, "", "Class", "ClassRef", 1, 1, 2),
				new FPD(this, "", "PayrollWageItem", "PayrollItemWageRef", 1, 1, 2),
				new FSH(this, "", "Notes", "Notes", 1, 1, 2, 4095),
				billableStatus
			};
			s = K.Length;
		}
	}
}
