namespace rqo150v
{
	using System;

	/// <summary>
	/// A payment applied to one transaction, which can carry a credit memo and a discount.
	/// </summary>
	internal sealed class QBAppliedToTxnLine : QBLine, System.ICloneable
	{
		private QBTextField txnId;
		private QBTextField txnType;
		private QBTextField refNumber;
		private QBTextField creditTxnId;
		private QBMoneyField balanceRemaining;
		private QBMoneyField amount;
		private QBMoneyField discountAmount;
		private QBMoneyField appliedAmount;
		private QBMoneyField paymentAmount;
		private QBDateField txnDate;
		private QBRefField discountAccount;
		/// <summary>
		/// When this is non-empty, the raw XML replaces everything the fields would otherwise
		/// build.
		/// </summary>
		private string rawXml;

		public QBAppliedToTxnLine() : base()
		{
			this.NameLine("AppliedToTxn", 0, 1, 2);
		}

		public QBAppliedToTxnLine(string data) : base()
		{
			this.NameLine("AppliedToTxn", 0, 1, 2);
			LoadXml(data);
		}

		public object Clone()
		{
			// MemberwiseClone is shallow: the clone shares the same field objects, so changing a
			// value through the clone also changes it on the original.
			return MemberwiseClone();
		}

		public override string RetElement()
		{
			return "AppliedToTxnRet";
		}

		protected internal override void CreateFields()
		{
			this.txnId = new QBTextField(null, "", "Id", "TxnID", 0, 0, 2);
			this.paymentAmount = new QBMoneyField(null, "", "PaymentAmount", "PaymentAmount", 1, 1, 2);
			this.creditTxnId = new QBTextField(null, "", "CreditMemoId", "CreditTxnID", 1, 1, 2);
			this.appliedAmount = new QBMoneyField(null, "", "CreditMemoAppliedAmount", "AppliedAmount", 1, 1, 2);
			this.discountAmount = new QBMoneyField(null, "", "DiscountAmount", "DiscountAmount", 1, 1, 0);
			this.discountAccount = new QBRefField(null, "", "DiscountAccount", "DiscountAccountRef", 1, 1, 0);
			this.txnType = new QBTextField(null, "", "TransactionType", "TxnType", 2, 2, 0);
			this.txnDate = new QBDateField(null, "", "TransactionDate", "TxnDate", 2, 2, 0);
			this.refNumber = new QBTextField(null, "", "RefNumber", "RefNumber", 2, 2, 0);
			this.balanceRemaining = new QBMoneyField(null, "", "BalanceRemaining", "BalanceRemaining", 2, 2, 0);
			this.amount = new QBMoneyField(null, "", "Amount", "Amount", 2, 2, 0);
			this.subFieldCount = 0;
			// The array size must match the number of fields added below. Their order is the order
			// in which LoadXml checks them, while ElementXml writes in its own fixed order.
			this.subFields = new QBField[11];
			this.subFields[this.subFieldCount++] = this.txnId;
			this.subFields[this.subFieldCount++] = this.paymentAmount;
			this.subFields[this.subFieldCount++] = this.creditTxnId;
			this.subFields[this.subFieldCount++] = this.appliedAmount;
			this.subFields[this.subFieldCount++] = this.discountAmount;
			this.subFields[this.subFieldCount++] = this.discountAccount;
			this.subFields[this.subFieldCount++] = this.txnType;
			this.subFields[this.subFieldCount++] = this.txnDate;
			this.subFields[this.subFieldCount++] = this.refNumber;
			this.subFields[this.subFieldCount++] = this.balanceRemaining;
			this.subFields[this.subFieldCount++] = this.amount;
			// An empty rawXml means the output is built from the fields until SetRawXml supplies
			// text.
			this.rawXml = "";
		}

		internal override bool HasValue()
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
				result = base.HasValue();
			}
			return result;
		}

		/// <summary>
		/// Written order is TxnID, PaymentAmount, SetCredit, DiscountAmount, DiscountAccountRef.
		/// TxnType, TxnDate, RefNumber, BalanceRemaining and Amount are never written as
		/// themselves.
		/// </summary>
		internal override string ElementXml()
		{
			StringBuffer builder = new StringBuffer();
			bool flag = this.rawXml.Length <= 0;
			if (!flag)
			{
				builder.Append(this.rawXml);
			}
			else
			{
				// L selects the wrapper element: mode 1 uses xo and ModEndTag, and every other mode uses
				// AddStartTag and AddEndTag.
				flag = !(this.requestKind == 1);
				if (!flag)
				{
					builder.Append(this.ModStartTag());
				}
				else
				{
					builder.Append(this.AddStartTag());
				}
				// TxnID is required in every kind. Without it, error 201 is thrown whatever else
				// is set.
				flag = this.txnId.HasValue();
				if (!flag)
				{
					throw new RequestException(201, "You must set a RefId for each AppliedTo line.");
				}
				builder.Append(this.txnId.ElementXml());
				// In mode 1, when no PaymentAmount has been set, the read-only Amount is sent as
				// PaymentAmount; if Amount is also empty, nothing is sent.
				flag = this.requestKind != 1 || this.paymentAmount.HasValue();
				if (!flag)
				{
					flag = !this.amount.HasValue();
					if (!flag)
					{
						// Amount's value is wrapped directly in a PaymentAmount tag instead of
						// going through its own RequestXml.
						builder.Append("<PaymentAmount>" + this.amount.ValueXml() + "</PaymentAmount>");
					}
				}
				else
				{
					builder.Append(this.paymentAmount.RequestXml(this.requestKind));
				}
				// The credit memo ID and applied amount must be given together or not at all.
				// Giving only one throws error 201.
				flag = !this.creditTxnId.HasValue() && !this.appliedAmount.HasValue();
				if (!flag)
				{
					flag = this.creditTxnId.HasValue() && this.appliedAmount.HasValue();
					if (!flag)
					{
						throw new RequestException(201, "CreditMemoId and CreditMemoAppliedAmount must either both be present, or neither be present in an AppliedTo line.");
					}
					// The pair is written inside a SetCredit element through ElementXml, not
					// through RequestXml with the current kind.
					builder.Append("<SetCredit>");
					builder.Append(this.creditTxnId.ElementXml());
					builder.Append(this.appliedAmount.ElementXml());
					builder.Append("</SetCredit>");
				}
				// The discount fields go through RequestXml with the current kind, so each field
				// decides for itself whether it is written.
				builder.Append(this.discountAmount.RequestXml(this.requestKind));
				builder.Append(this.discountAccount.RequestXml(this.requestKind));
				flag = !(this.requestKind == 1);
				if (!flag)
				{
					builder.Append(this.ModEndTag());
				}
				else
				{
					builder.Append(this.AddEndTag());
				}
			}
			string result = builder.ToString();
			return result;
		}

		public string Amount()
		{
			return this.amount.Value();
		}

		public string BalanceRemaining()
		{
			return this.balanceRemaining.Value();
		}

		public string CreditMemoAppliedAmount()
		{
			return this.appliedAmount.Value();
		}

		public string CreditMemoId()
		{
			return this.creditTxnId.Value();
		}

		public string DiscountAccountId()
		{
			return this.discountAccount.ListId();
		}

		public string DiscountAccountName()
		{
			return this.discountAccount.FullName();
		}

		public string DiscountAmount()
		{
			return this.discountAmount.Value();
		}

		public string PaymentAmount()
		{
			return this.paymentAmount.Value();
		}

		public string TxnId()
		{
			return this.txnId.Value();
		}

		public string RefNumber()
		{
			return this.refNumber.Value();
		}

		public string TxnType()
		{
			return this.txnType.Value();
		}

		public string TxnDate()
		{
			return this.txnDate.Value();
		}

		public void SetCreditMemoAppliedAmount(string value)
		{
			this.appliedAmount.SetValue(value);
		}

		public void SetCreditMemoId(string value)
		{
			this.creditTxnId.Store(value);
		}

		public void SetDiscountAccountId(string value)
		{
			this.discountAccount.SetListId(value);
		}

		public void SetDiscountAccountName(string value)
		{
			this.discountAccount.SetFullName(value);
		}

		public void SetDiscountAmount(string value)
		{
			this.discountAmount.SetValue(value);
		}

		public void SetPaymentAmount(string value)
		{
			this.paymentAmount.SetValue(value);
		}

		public void SetTxnId(string value)
		{
			this.txnId.Store(value);
		}

		/// <summary>
		/// The value is stored as given and emitted verbatim by xy.
		/// </summary>
		public void SetRawXml(string value)
		{
			// Setting an empty string returns the line to output built from its fields.
			this.rawXml = value;
		}
	}
}
