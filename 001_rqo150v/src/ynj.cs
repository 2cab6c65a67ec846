namespace rqo150v
{
	/// <summary>
	/// The receive-payment component the receive-payment builders fill: the payment and its AppliedTo
	/// lines by index.
	/// </summary>
	internal sealed class ynj : QBComponent
	{
		internal new QBReceivePayment entity;

		public ynj() : this(new QBReceivePayment(null))
		{
		}

		private ynj(QBReceivePayment payment) : base(payment)
		{
			entity = payment;
		}

		public string wd(string setting)
		{
			return Setting(setting);
		}

		public void rc()
		{
			entity.xs();
		}

		public void wu(string id)
		{
			entity.Get(id);
		}

		public string rS()
		{
			return C("Id");
		}

		public void Q(string name, string value)
		{
			CustomField(name, value);
		}

		public string e()
		{
			return RequestText();
		}

		public string m()
		{
			return entity.lastResponse;
		}

		public void Tn(int mode)
		{
			entity.Apply(mode);
		}

		public int g()
		{
			return entity.applyMode;
		}

		private FRo Line(int index)
		{
			return (FRo) entity.lines.f()[index];
		}

		/// <summary>
		/// The number of AppliedTo lines.
		/// </summary>
		public int c()
		{
			return entity.lines.f().Count;
		}

		/// <summary>
		/// Appends an AppliedTo line.
		/// </summary>
		public void i()
		{
			entity.lines.xs("");
		}

		public void V(int index)
		{
			entity.lines.f().RemoveAt(index);
		}

		public void l()
		{
			entity.lines.f().Clear();
		}

		public void Te(string value)
		{
			C("CustomerName=" + value);
		}

		public string a()
		{
			return C("CustomerName");
		}

		public void TY(string value)
		{
			C("CustomerId=" + value);
		}

		public string h()
		{
			return C("CustomerId");
		}

		public void k(string value)
		{
			C("Amount=" + value);
		}

		public string S()
		{
			return C("Amount");
		}

		public void Th(string value)
		{
			C("ARAccountId=" + value);
		}

		public string D()
		{
			return C("ARAccountId");
		}

		public void TX(string value)
		{
			C("ARAccountName=" + value);
		}

		public string f()
		{
			return C("ARAccountName");
		}

		public void Tc(string value)
		{
			C("DepositToAccountId=" + value);
		}

		public string Q()
		{
			return C("DepositToAccountId");
		}

		public void Tp(string value)
		{
			C("DepositToAccountName=" + value);
		}

		public string B()
		{
			return C("DepositToAccountName");
		}

		public void Tm(string value)
		{
			C("Memo=" + value);
		}

		public string t()
		{
			return C("Memo");
		}

		public void wb(string value)
		{
			C("RefNumber=" + value);
		}

		public string rr()
		{
			return C("RefNumber");
		}

		public void TZ(string value)
		{
			C("PaymentMethodName=" + value);
		}

		public string J()
		{
			return C("PaymentMethodName");
		}

		public void Ta(string value)
		{
			C("PaymentMethodId=" + value);
		}

		public string k()
		{
			return C("PaymentMethodId");
		}

		public void wj(string value)
		{
			C("TransactionDate=" + value);
		}

		public string rl()
		{
			return C("TransactionDate");
		}

		public string ri()
		{
			return C("UnusedPayment");
		}

		public void R(int index, string value)
		{
			Line(index).a(value);
		}

		public string a(int index)
		{
			return Line(index).O();
		}

		public void l(int index, string value)
		{
			Line(index).i(value);
		}

		public string n(int index)
		{
			return Line(index).e();
		}

		public void B(int index, string value)
		{
			Line(index).h(value);
		}

		public string Y(int index)
		{
			return Line(index).D();
		}

		public void a(int index, string value)
		{
			Line(index).O(value);
		}

		public string e(int index)
		{
			return Line(index).t();
		}

		public void i(int index, string value)
		{
			Line(index).n(value);
		}

		public string c(int index)
		{
			return Line(index).g();
		}

		public void p(int index, string value)
		{
			Line(index).U(value);
		}

		public string p(int index)
		{
			return Line(index).B();
		}

		public void W(int index, string value)
		{
			Line(index).t(value);
		}

		public string m(int index)
		{
			return Line(index).i();
		}

		public string h(int index)
		{
			return Line(index).S();
		}

		public string X(int index)
		{
			return Line(index).a();
		}

		public string Z(int index)
		{
			return Line(index).k();
		}

		public string Tk(int index)
		{
			return Line(index).Z();
		}

		public string TV(int index)
		{
			return Line(index).Q();
		}
	}
}
