namespace rqo150v
{
	/// <summary>
	/// A deposit, its fields in the order of DepositAdd (with the returned ones in the order of
	/// DepositRet): the cash taken back (CashBackInfo) and the deposit lines.
	/// </summary>
	internal sealed class QBDeposit : FRX
	{
		internal FRC cashBack;
		internal Lines lines;

		public QBDeposit(object owner) : base(owner)
		{
			Kz();
		}

		internal override string KG()
		{
			return "Deposit";
		}

		protected internal override void Kz()
		{
			cashBack = new FRC(this, "CashBack", "CashBackInfo", 1, 1, 2);
			cashBack.bsj = new FRl[]
			{
				new FSH(cashBack, "", "LineId", "TxnLineID", 2, 2, 0),
				new FPD(cashBack, "", "Account", "AccountRef", 0, 1, 2),
				new FSH(cashBack, "", "Memo", "Memo", 1, 1, 2, 4095),
				new FXv(cashBack, "", "Amount", "Amount", 1, 1, 2)
			};
			cashBack.J = cashBack.bsj.Length;
			lines = new Lines(this);
			FPD currency = new FPD(this, "", "Currency", "CurrencyRef", 1, 1, 2);
			currency.R("8.0");
			currency.t();
			FPF exchangeRate = new FPF(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			exchangeRate.R("8.0");
			exchangeRate.t();
			K = new FRl[]
			{
				new FSH(this, "", "Id", "TxnID", 2, 0, 2),
				new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new FSP(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				new FSS(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new FPD(this, "", "DepositToAccount", "DepositToAccountRef", 0, 1, 2),
				new FSH(this, "", "Memo", "Memo", 1, 1, 2, 4095),
				new FXv(this, "", "Total", "DepositTotal", 2, 2, 0),
				cashBack,
				currency,
				exchangeRate,
				lines
			};
			s = K.Length;
		}

		/// <summary>
		/// Reads the transaction type of a line as "TxnType[i]".
		/// </summary>
		protected internal override string KH(yDH option)
		{
			if (option.f("TxnType") && option.Q() >= 0)
			{
				return option.Q() < lines.f().Count ? ((Line) lines.f()[option.Q()]).Q("TxnType") : "";
			}
			return base.KH(option);
		}

		/// <summary>
		/// A deposit line: a received payment (PaymentTxnID) or money from an entity and account.
		/// </summary>
		internal sealed class Line : FRg
		{
			public Line(string xml)
			{
				g("DepositLine", 1, 1, 2);
				KG(xml);
			}

			protected internal override void xw()
			{
				bsk = new FSH(this, "", "LineId", "TxnLineID", 2, 0, 2);
				bsj = new FRl[]
				{
					new FSH(this, "", "TxnType", "TxnType", 2, 2, 0),
					new FSH(this, "", "RefId", "TxnID", 2, 2, 0),
					bsk,
					new FSH(this, "", "PaymentId", "PaymentTxnID", 1, 1, 2),
					new FSH(this, "", "PaymentLineId", "PaymentTxnLineID", 1, 1, 2),
					new FPD(this, "", "Entity", "EntityRef", 1, 1, 2),
					new FPD(this, "", "Account", "AccountRef", 1, 1, 2),
					new FSH(this, "", "Memo", "Memo", 1, 1, 2, 4095),
					new FSH(this, "", "CheckNumber", "CheckNumber", 1, 1, 2, 11),
					new FPD(this, "", "PaymentMethod", "PaymentMethodRef", 1, 1, 2),
					new FPD(this, "", "Class", "ClassRef", 1, 1, 2),
					new FXv(this, "", "Amount", "Amount", 1, 1, 2)
				};
				J = bsj.Length;
			}

			internal FPD Reference(string name)
			{
				return (FPD) Field(name);
			}
		}

		internal sealed class Lines : FRi
		{
			public Lines(object owner) : base(owner, "DepositLine", "", "DepositLineRet", "", 1, 1, 2)
			{
			}

			public override void xs(string reference)
			{
				Line line = new Line(reference);
				line.S(p);
				f().Add(line);
			}
		}
	}
}
