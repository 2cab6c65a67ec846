namespace rqo150v
{
	internal sealed class FXk : FRR
	{
		private FPk manuallyClosed;
		private FXv invoicedAmount;

		public FXk()
		{
			this.g("SalesOrderLine", 1, 1, 2);
		}

		public FXk(string id) : this()
		{
			KG(id);
			s = id;
		}

		protected internal override void xw()
		{
			base.xw();
			// Closing a single line is allowed on modify but is not sent on add.
			this.manuallyClosed = new FPk(null, 0, "IsManuallyClosed", "IsManuallyClosed", 2, 1, 2);
			invoicedAmount = new FXv(null, "", "InvoicedAmount", "Invoiced", 2, 2, 0);
			this.J = 0;
			// 19 slots, filled in order; the running counter J ends equal to the number of fields
			// and must not pass 19.
			bsj = new FRl[19];
			bsj[this.J++] = bsk;
			bsj[this.J++] = bsm;
			bsj[this.J++] = b;
			bsj[this.J++] = M;
			bsj[this.J++] = d;
			bsj[this.J++] = this.m;
			bsj[this.J++] = bss;
			bsj[this.J++] = r;
			bsj[this.J++] = H;
			bsj[this.J++] = bsn;
			bsj[this.J++] = this.v;
			bsj[this.J++] = bsr;
			bsj[this.J++] = bso;
			bsj[this.J++] = F;
			bsj[this.J++] = O;
			bsj[this.J++] = invoicedAmount;
			bsj[this.J++] = this.manuallyClosed;
			bsj[this.J++] = u;
			bsj[this.J++] = h;
		}

		public int Q()
		{
			return this.manuallyClosed.Q();
		}

		public string V()
		{
			return invoicedAmount.l();
		}

		/// <summary>
		/// Vo() runs before the value is set so the line is prepared for modification first.
		/// </summary>
		public void g(int value)
		{
			Vo();
			this.manuallyClosed.m(value);
		}
	}
}
