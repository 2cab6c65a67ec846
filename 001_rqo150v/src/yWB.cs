namespace rqo150v
{
	/// <summary>
	/// The deposit component the deposit builders fill: the deposit, its cash back and its lines by
	/// index.
	/// </summary>
	internal sealed class yWB : QBComponent
	{
		internal new QBDeposit entity;

		public yWB() : this(new QBDeposit(null))
		{
		}

		private yWB(QBDeposit deposit) : base(deposit)
		{
			entity = deposit;
		}

		public string lW(string setting)
		{
			return Setting(setting);
		}

		public void rK()
		{
			entity.xs();
		}

		public void lJ(string id)
		{
			entity.Get(id);
		}

		public string rN()
		{
			return C("Id");
		}

		public void Z(string name, string value)
		{
			CustomField(name, value);
		}

		public string rr()
		{
			return RequestText();
		}

		public string rQ()
		{
			return entity.lastResponse;
		}

		private QBDeposit.Line Line(int index)
		{
			return (QBDeposit.Line) entity.lines.f()[index];
		}

		/// <summary>
		/// The number of lines.
		/// </summary>
		public int t()
		{
			return entity.lines.f().Count;
		}

		/// <summary>
		/// Removes all lines.
		/// </summary>
		public void i()
		{
			entity.lines.f().Clear();
		}

		/// <summary>
		/// Appends a line.
		/// </summary>
		public void S()
		{
			entity.lines.xs("");
		}

		public void Y(int index)
		{
			entity.lines.f().RemoveAt(index);
		}

		public void k(string value)
		{
			((FPD) entity.cashBack.bsj[1]).i(value);
		}

		public string D()
		{
			return ((FPD) entity.cashBack.bsj[1]).W();
		}

		public void l(string value)
		{
			((FPD) entity.cashBack.bsj[1]).l(value);
		}

		public string Q()
		{
			return ((FPD) entity.cashBack.bsj[1]).D();
		}

		public void V(string value)
		{
			entity.cashBack.U("Amount", value);
		}

		public string W()
		{
			return entity.cashBack.Q("Amount");
		}

		public void p(string value)
		{
			entity.cashBack.U("Memo", value);
		}

		public string a()
		{
			return entity.cashBack.Q("Memo");
		}

		public string m()
		{
			return entity.cashBack.Q("LineId");
		}

		public void ld(string value)
		{
			C("DepositToAccountName=" + value);
		}

		public string Z()
		{
			return C("DepositToAccountName");
		}

		public void lA(string value)
		{
			C("DepositToAccountId=" + value);
		}

		public string V()
		{
			return C("DepositToAccountId");
		}

		public void lV(string value)
		{
			C("Memo=" + value);
		}

		public string rH()
		{
			return C("Memo");
		}

		public void lB(string value)
		{
			C("TransactionDate=" + value);
		}

		public string rL()
		{
			return C("TransactionDate");
		}

		public string rD()
		{
			return C("Total");
		}

		public void a(int index, string value)
		{
			Line(index).Reference("Account").i(value);
		}

		public string W(int index)
		{
			return Line(index).Reference("Account").W();
		}

		public void S(int index, string value)
		{
			Line(index).Reference("Account").l(value);
		}

		public string B(int index)
		{
			return Line(index).Reference("Account").D();
		}

		public void h(int index, string value)
		{
			Line(index).U("Amount", value);
		}

		public string J(int index)
		{
			return Line(index).Q("Amount");
		}

		public void f(int index, string value)
		{
			Line(index).Reference("Entity").i(value);
		}

		public string f(int index)
		{
			return Line(index).Reference("Entity").W();
		}

		public void X(int index, string value)
		{
			Line(index).Reference("Entity").l(value);
		}

		public string h(int index)
		{
			return Line(index).Reference("Entity").D();
		}

		public void i(int index, string value)
		{
			Line(index).U("CheckNumber", value);
		}

		public string O(int index)
		{
			return Line(index).Q("CheckNumber");
		}

		public void Y(int index, string value)
		{
			Line(index).Reference("Class").i(value);
		}

		public string n(int index)
		{
			return Line(index).Reference("Class").W();
		}

		public void n(int index, string value)
		{
			Line(index).Reference("Class").l(value);
		}

		public string U(int index)
		{
			return Line(index).Reference("Class").D();
		}

		public void c(int index, string value)
		{
			Line(index).U("Memo", value);
		}

		public string c(int index)
		{
			return Line(index).Q("Memo");
		}

		public void Q(int index, string value)
		{
			Line(index).U("PaymentId", value);
		}

		public string i(int index)
		{
			return Line(index).Q("PaymentId");
		}

		public void m(int index, string value)
		{
			Line(index).U("PaymentLineId", value);
		}

		public string lq(int index)
		{
			return Line(index).Q("PaymentLineId");
		}

		public void g(int index, string value)
		{
			Line(index).Reference("PaymentMethod").i(value);
		}

		public string lr(int index)
		{
			return Line(index).Reference("PaymentMethod").W();
		}

		public void B(int index, string value)
		{
			Line(index).Reference("PaymentMethod").l(value);
		}

		public string ll(int index)
		{
			return Line(index).Reference("PaymentMethod").D();
		}

		public void D(int index, string value)
		{
			Line(index).U("LineId", value);
		}

		public string S(int index)
		{
			return Line(index).Q("LineId");
		}

		public string lk(int index)
		{
			return Line(index).Q("RefId");
		}
	}
}
