namespace rqo150v
{
	/// <summary>
	/// Shared fields for bill-like transactions: IDs, memo, tax totals, exchange rate, currency,
	/// item and expense lines, and clear flags.
	/// </summary>
	internal abstract class FBk : FRz
	{
		internal FSH h;
		internal FSP y;
		internal FSH u;
		internal FSH Y;
		internal FSH n;
		internal FSS U;
		internal FSH btq;
		internal FXv btr;
		internal FSH q;
		internal FPy A;
		internal FPD v;
		internal FPv e;
		internal FPy j;
		internal FPy bts;
		internal FPD s;

		public FBk(object owner) : base(owner)
		{
		}

		protected internal override void Kz()
		{
			this.h = new FSH(this, "", "Id", "TxnID", 2, 0, 2);
			this.u = new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0);
			this.Y = new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0);
			this.n = new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16);
			this.y = new FSP(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0);
			this.q = new FSH(this, "", "RefNumber", "RefNumber", 1, 1, 2, 20);
			this.e = new FPv(this, "ItemLine", "ItemGroupLine", "ItemLineRet", "ItemGroupLineRet", 1, 1, 2);
			base.s = new FHv(this, "ExpenseLine", "", "ExpenseLineRet", "", 1, 1, 2);
			this.btq = new FSH(this, "", "Memo", "Memo", 1, 1, 2, 4095);
			base.A = new FXv(this, "", "Tax1Total", "Tax1Total", 1, 1, 2);
			base.n = new FXv(this, "", "Tax2Total", "Tax2Total", 1, 1, 2);
			this.N = new FSH(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			this.btf = new FPF(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			this.s = new FPD(this, "", "Currency", "CurrencyRef", 2, 2, 0);
			// The first call sets a version rule to CA2.0 for the tax totals and exchange rate. A
			// second call on each then sets a different version string.
			base.A.R("CA2.0");
			base.n.R("CA2.0");
			this.N.R("CA2.0");
			base.A.t("CA3.0");
			base.n.t("CA3.0");
			this.N.t("CA3.0");
			this.btf.R("8.0");
			this.s.R("8.0");
			this.A = new FPy(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2);
			this.v = new FPD(this, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2);
			this.A.R("6.0");
			this.v.R("6.0");
			this.A.t();
			this.v.t();
			this.s.t();
			this.j = new FPy(this, false, "ClearItemLines", "ClearItemLines", 2, 1, 2);
			this.bts = new FPy(this, false, "ClearExpenseLines", "ClearExpenseLines", 2, 1, 2);
		}

		public string J()
		{
			return this.h.Y();
		}

		public string R()
		{
			return this.U.Y();
		}

		public string Q()
		{
			return this.btq.Y();
		}

		public string t()
		{
			return this.q.Y();
		}

		public string S()
		{
			return this.btr.l();
		}

		public override yFR xG()
		{
			return this.e.f();
		}

		public bool m()
		{
			return this.j.e();
		}

		public bool X()
		{
			return this.bts.e();
		}

		public void g(string value)
		{
			this.U.S(value);
		}

		public void Q(string value)
		{
			this.btq.S(value);
		}

		public void k(string value)
		{
			this.q.S(value);
		}

		public void f(bool value)
		{
			this.j.O(value);
		}

		public void W(bool value)
		{
			this.bts.O(value);
		}

		/// <summary>
		/// This returns false when there is no item line collection, no matter what the flag says.
		/// </summary>
		public bool k()
		{
			bool result;
			bool flag = !(this.xG() == null);
			if (!flag)
			{
				result = false;
			}
			else
			{
				result = this.m();
			}
			return result;
		}

		/// <summary>
		/// Setting true raises ClearItemLines and empties the local item lines. Setting false does
		/// nothing, so once the flag is set it is never cleared here.
		/// </summary>
		public void S(bool value)
		{
			bool flag = !value || this.xG() == null;
			if (!flag)
			{
				this.f(true);
				this.xG().Clear();
			}
		}

		public bool D()
		{
			bool result;
			bool flag = !(this.p() == null);
			if (!flag)
			{
				result = false;
			}
			else
			{
				result = this.X();
			}
			return result;
		}

		/// <summary>
		/// This mirrors S for expense lines: true sets the flag and empties the collection, and
		/// false is ignored.
		/// </summary>
		public void a(bool value)
		{
			bool flag = !value || this.p() == null;
			if (!flag)
			{
				this.W(true);
				this.p().Clear();
			}
		}

		protected internal override string KH(yDH field)
		{
			int index;
			FRj line;
			if (field.f("ClearExpenseLinesFlag"))
			{
				if (field.W())
				{
					return (this.D() ? "True" : "False");
				}
				this.a(field.D());
			}
			else if (field.f("ClearItemLinesFlag"))
			{
				if (field.W())
				{
					return (this.k() ? "True" : "False");
				}
				this.S(field.D());
			}
			else if (field.f("ItemLineLinkToTxnId"))
			{
				index = field.Q();
				// An index outside the range is silently ignored, so both reads and writes fall
				// through to return an empty string.
				if (index >= 0 && index < this.e.f().D())
				{
					line = (FRj) this.e.f().Q(index);
					if (field.W())
					{
						return line.Vt();
					}
					line.Tu(field.l());
				}
			}
			else if (field.f("ItemLineLinkToTxnLineId"))
			{
				index = field.Q();
				if (index >= 0 && index < this.e.f().D())
				{
					line = (FRj) this.e.f().Q(index);
					if (field.W())
					{
						return line.Vy();
					}
					line.TF(field.l());
				}
			}
			else if (field.f("ItemLineSerialNumber") || field.f("LineItems.SerialNumber"))
			{
				index = field.Q();
				if (index >= 0 && index < this.e.f().D())
				{
					line = (FRj) this.e.f().Q(index);
					if (field.W())
					{
						return line.Vr();
					}
					line.TV(field.l());
				}
			}
			else if (field.f("ItemLineLotNumber") || field.f("LineItems.LotNumber"))
			{
				index = field.Q();
				if (index >= 0 && index < this.e.f().D())
				{
					line = (FRj) this.e.f().Q(index);
					if (field.W())
					{
						return line.VW();
					}
					line.Ts(field.l());
				}
			}
			else
			{
				return base.KH(field);
			}
			return "";
		}
	}
}
