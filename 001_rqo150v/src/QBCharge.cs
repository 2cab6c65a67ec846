namespace rqo150v
{
	/// <summary>
	/// A statement charge, its fields in the order of ChargeAdd (with the returned ones in the order
	/// of ChargeRet).
	/// </summary>
	internal sealed class QBCharge : FRX
	{
		public QBCharge(object owner) : base(owner)
		{
			Kz();
		}

		internal override string KG()
		{
			return "Charge";
		}

		protected internal override void Kz()
		{
			K = new FRl[]
			{
				new FSH(this, "", "Id", "TxnID", 2, 0, 2),
				new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new FSP(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				new FPD(this, "", "Customer", "CustomerRef", 0, 1, 2),
				new FSS(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new FSH(this, "", "RefNumber", "RefNumber", 1, 1, 2, 11),
				new FPD(this, "", "Item", "ItemRef", 1, 1, 2),
				new FPF(this, "", "Quantity", "Quantity", 1, 1, 2),
				new FSH(this, "", "UnitOfMeasure", "UnitOfMeasure", 1, 1, 2, 31),
				new FPF(this, "", "Rate", "Rate", 1, 1, 2),
				new FXv(this, "", "Amount", "Amount", 1, 1, 2),
				new FXv(this, "", "Balance", "BalanceRemaining", 2, 2, 0),
				new FSH(this, "", "Description", "Desc", 1, 1, 2, 4095),
				new FPD(this, "", "ARAccount", "ARAccountRef", 1, 1, 2),
				new FPD(this, "", "Class", "ClassRef", 1, 1, 2),
				new FSS(this, "", "BilledDate", "BilledDate", 1, 1, 2),
				new FSS(this, "", "DueDate", "DueDate", 1, 1, 2),
				new FPy(this, false, "IsPaid", "IsPaid", 2, 2, 0)
			};
			s = K.Length;
		}
	}
}
