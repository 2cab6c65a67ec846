namespace rqo150v
{
	using System;

	/// <summary>
	/// A payment applied to one transaction, which can carry a credit memo and a discount.
	/// </summary>
	internal sealed class FRo : FRg, System.ICloneable
	{
		private FSH txnId;
		private FSH txnType;
		private FSH refNumber;
		private FSH creditTxnId;
		private FXv balanceRemaining;
		private FXv amount;
		private FXv discountAmount;
		private FXv appliedAmount;
		private FXv paymentAmount;
		private FSS txnDate;
		private FPD discountAccount;
		/// <summary>
		/// When this is non-empty, the raw XML replaces everything the fields would otherwise
		/// build.
		/// </summary>
		private string rawXml;

		public FRo() : base()
		{
			this.g("AppliedToTxn", 0, 1, 2);
		}

		public FRo(string data) : base()
		{
			this.g("AppliedToTxn", 0, 1, 2);
			KG(data);
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string xI()
		{
			return "AppliedToTxnRet";
		}

		protected internal override void xw()
		{
			this.txnId = new FSH(null, "", "Id", "TxnID", 0, 0, 2);
			this.paymentAmount = new FXv(null, "", "PaymentAmount", "PaymentAmount", 1, 1, 2);
			this.creditTxnId = new FSH(null, "", "CreditMemoId", "CreditTxnID", 1, 1, 2);
			this.appliedAmount = new FXv(null, "", "CreditMemoAppliedAmount", "AppliedAmount", 1, 1, 2);
			this.discountAmount = new FXv(null, "", "DiscountAmount", "DiscountAmount", 1, 1, 0);
			this.discountAccount = new FPD(null, "", "DiscountAccount", "DiscountAccountRef", 1, 1, 0);
			this.txnType = new FSH(null, "", "TransactionType", "TxnType", 2, 2, 0);
			this.txnDate = new FSS(null, "", "TransactionDate", "TxnDate", 2, 2, 0);
			this.refNumber = new FSH(null, "", "RefNumber", "RefNumber", 2, 2, 0);
			this.balanceRemaining = new FXv(null, "", "BalanceRemaining", "BalanceRemaining", 2, 2, 0);
			this.amount = new FXv(null, "", "Amount", "Amount", 2, 2, 0);
			this.J = 0;
			this.bsj = new FRl[11];
			this.bsj[this.J++] = this.txnId;
			this.bsj[this.J++] = this.paymentAmount;
			this.bsj[this.J++] = this.creditTxnId;
			this.bsj[this.J++] = this.appliedAmount;
			this.bsj[this.J++] = this.discountAmount;
			this.bsj[this.J++] = this.discountAccount;
			this.bsj[this.J++] = this.txnType;
			this.bsj[this.J++] = this.txnDate;
			this.bsj[this.J++] = this.refNumber;
			this.bsj[this.J++] = this.balanceRemaining;
			this.bsj[this.J++] = this.amount;
			this.rawXml = "";
		}

		internal override bool xT()
		{
			bool result;
			// A line that has raw XML counts as set even when all its fields are empty.
			bool empty = this.rawXml.Length <= 0;
			if (!empty)
			{
				result = true;
			}
			else
			{
				result = base.xT();
			}
			return result;
		}

		internal override string xy()
		{
			RD builder = new RD();
			bool flag = this.rawXml.Length <= 0;
			if (!flag)
			{
				builder.du(this.rawXml);
			}
			else
			{
				// L selects the wrapper element: mode 1 uses xo and xC, and every other mode uses
				// xP and xr.
				flag = !(this.L == 1);
				if (!flag)
				{
					builder.du(this.xo());
				}
				else
				{
					builder.du(this.xP());
				}
				flag = this.txnId.xT();
				if (!flag)
				{
					throw new FHE(201, "You must set a RefId for each AppliedTo line.");
				}
				builder.du(this.txnId.xy());
				// In mode 1, when no PaymentAmount has been set, the read-only Amount is sent as
				// PaymentAmount; if Amount is also empty, nothing is sent.
				flag = this.L != 1 || this.paymentAmount.xT();
				if (!flag)
				{
					flag = !this.amount.xT();
					if (!flag)
					{
						builder.du("<PaymentAmount>" + this.amount.xH() + "</PaymentAmount>");
					}
				}
				else
				{
					builder.du(this.paymentAmount.Z(this.L));
				}
				// The credit memo ID and applied amount must be given together or not at all.
				// Giving only one throws error 201.
				flag = !this.creditTxnId.xT() && !this.appliedAmount.xT();
				if (!flag)
				{
					flag = this.creditTxnId.xT() && this.appliedAmount.xT();
					if (!flag)
					{
						throw new FHE(201, "CreditMemoId and CreditMemoAppliedAmount must either both be present, or neither be present in an AppliedTo line.");
					}
					builder.du("<SetCredit>");
					builder.du(this.creditTxnId.xy());
					builder.du(this.appliedAmount.xy());
					builder.du("</SetCredit>");
				}
				builder.du(this.discountAmount.Z(this.L));
				builder.du(this.discountAccount.Z(this.L));
				flag = !(this.L == 1);
				if (!flag)
				{
					builder.du(this.xC());
				}
				else
				{
					builder.du(this.xr());
				}
			}
			string result = builder.ToString();
			return result;
		}

		public string S()
		{
			return this.amount.l();
		}

		public string a()
		{
			return this.balanceRemaining.l();
		}

		public string e()
		{
			return this.appliedAmount.l();
		}

		public string D()
		{
			return this.creditTxnId.Y();
		}

		public string t()
		{
			return this.discountAccount.D();
		}

		public string g()
		{
			return this.discountAccount.W();
		}

		public string B()
		{
			return this.discountAmount.l();
		}

		public string i()
		{
			return this.paymentAmount.l();
		}

		public string O()
		{
			return this.txnId.Y();
		}

		public string k()
		{
			return this.refNumber.Y();
		}

		public string Q()
		{
			return this.txnType.Y();
		}

		public string Z()
		{
			return this.txnDate.Y();
		}

		public void i(string value)
		{
			this.appliedAmount.h(value);
		}

		public void h(string value)
		{
			this.creditTxnId.xq(value);
		}

		public void O(string value)
		{
			this.discountAccount.l(value);
		}

		public void n(string value)
		{
			this.discountAccount.i(value);
		}

		public void U(string value)
		{
			this.discountAmount.h(value);
		}

		public void t(string value)
		{
			this.paymentAmount.h(value);
		}

		public void a(string value)
		{
			this.txnId.xq(value);
		}

		/// <summary>
		/// The value is stored as given and emitted verbatim by xy.
		/// </summary>
		public void D(string value)
		{
			this.rawXml = value;
		}
	}
}
