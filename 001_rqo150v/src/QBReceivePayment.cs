namespace rqo150v
{
	/// <summary>
	/// A payment received from a customer, its fields in the order of ReceivePaymentAdd (with the
	/// returned ones in the order of ReceivePaymentRet). It is applied automatically (IsAutoApply) or
	/// to the transactions of its AppliedToTxn lines.
	/// </summary>
	internal sealed class QBReceivePayment : FRX
	{
		internal FPy autoApply;
		internal FPq lines;
		internal int applyMode;

		public QBReceivePayment(object owner) : base(owner)
		{
			Kz();
		}

		internal override string KG()
		{
			return "ReceivePayment";
		}

		protected internal override void Kz()
		{
			autoApply = new FPy(this, false, "IsAutoApply", "IsAutoApply", 1, 2, 2);
			lines = new FPq(this, "AppliedToTxn", "", "AppliedToTxnRet", "", 1, 1, 2);
			K = new FRl[]
			{
				new FSH(this, "", "Id", "TxnID", 2, 0, 2),
				new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new FSP(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				new FPD(this, "", "Customer", "CustomerRef", 0, 1, 2),
				new FPD(this, "", "ARAccount", "ARAccountRef", 1, 1, 2),
				new FSS(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new FSH(this, "", "RefNumber", "RefNumber", 1, 1, 2, 20),
				new FXv(this, "", "Amount", "TotalAmount", 1, 1, 2),
				new FPD(this, "", "PaymentMethod", "PaymentMethodRef", 1, 1, 2),
				new FSH(this, "", "Memo", "Memo", 1, 1, 2, 4095),
				new FPD(this, "", "DepositToAccount", "DepositToAccountRef", 1, 1, 2),
				new FXv(this, "", "UnusedPayment", "UnusedPayment", 2, 2, 0),
				autoApply,
				lines
			};
			s = K.Length;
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
				autoApply.B();
			}
			else
			{
				autoApply.O(mode == 2);
			}
		}
	}
}
