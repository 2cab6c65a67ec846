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
			this.manuallyClosed = new FPk((object) null, 0, "IsManuallyClosed", "IsManuallyClosed", 2, 1, 2);
			invoicedAmount = new FXv((object) null, "", "InvoicedAmount", "Invoiced", 2, 2, 0);
			((FRC) this).J = 0;
			// 19 slots, filled in order; the running counter J ends equal to the number of fields
			// and must not pass 19.
			bsj = new FRl[19];
			bsj[((FRC) this).J++] = bsk;
			bsj[((FRC) this).J++] = bsm;
			bsj[((FRC) this).J++] = b;
			bsj[((FRC) this).J++] = M;
			bsj[((FRC) this).J++] = d;
			bsj[((FRC) this).J++] = ((FRg) this).m;
			bsj[((FRC) this).J++] = bss;
			bsj[((FRC) this).J++] = r;
			bsj[((FRC) this).J++] = H;
			bsj[((FRC) this).J++] = bsn;
			bsj[((FRC) this).J++] = this.v;
			bsj[((FRC) this).J++] = bsr;
			bsj[((FRC) this).J++] = bso;
			bsj[((FRC) this).J++] = F;
			bsj[((FRC) this).J++] = O;
			bsj[((FRC) this).J++] = invoicedAmount;
			bsj[((FRC) this).J++] = this.manuallyClosed;
			bsj[((FRC) this).J++] = u;
			bsj[((FRC) this).J++] = h;
		}

		public int Q()
		{
			int result = this.manuallyClosed.Q();
			return result;
		}

		public string V()
		{
			string result = invoicedAmount.l();
			return result;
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
