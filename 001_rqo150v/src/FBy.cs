namespace rqo150v
{
	/// <summary>
	/// Vendor bill with 27 output slots.
	/// </summary>
	internal sealed class FBy : FBF
	{
		internal FSS btu;
		internal FPD S;
		internal FSH d;
		internal FPy btv;

		internal override string KG()
		{
			return "Bill";
		}

		internal override int xj()
		{
			// Slot 20 holds the expense line collection.
			return 20;
		}

		internal override int xL()
		{
			// Slot 22 holds the item line collection, which FRz uses as a line item alias.
			return 22;
		}

		protected internal override void Kz()
		{
			base.Kz();
			// Slots are filled by fixed index, not in sequence, so every index from 0 to 26 has to
			// be assigned exactly once.
			this.K = new FRl[27];
			((FRq) this).s = 27;
			this.btu = new FSS(this, "", "DueDate", "DueDate", 1, 1, 2);
			this.btr = new FXv(this, "", "Amount", "AmountDue", 2, 2, 0);
			this.d = new FSH(this, "", "LinkToTxnID", "LinkToTxnID", 1, 2, 2);
			this.S = new FPD(this, "", "Terms", "TermsRef", 1, 1, 2);
			this.btv = new FPy(this, false, "IsPaid", "IsPaid", 2, 2, 0);
			this.A = new FPy(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2);
			this.v = new FPD(this, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2);
			this.bte = new FPm(this, "LinkedTxn", "", "LinkedTxn", "", 2, 2, 0);
			this.d.R("4.0");
			this.d.t();
			this.K[0] = ((FBk) this).h;
			this.K[1] = this.u;
			this.K[2] = ((FBk) this).Y;
			this.K[3] = base.n;
			this.K[4] = this.y;
			this.K[5] = this.btt;
			this.K[7] = base.U;
			this.K[6] = this.x;
			this.K[8] = this.btu;
			this.K[9] = this.btr;
			this.K[10] = this.s;
			this.K[18] = this.d;
			this.K[11] = this.q;
			this.K[12] = this.S;
			this.K[13] = this.btq;
			this.K[14] = this.A;
			this.K[15] = this.v;
			this.K[19] = this.bts;
			this.K[20] = ((FRz) this).s;
			this.K[21] = this.j;
			this.K[22] = ((FBk) this).e;
			this.K[23] = this.bte;
			this.K[17] = this.btv;
			this.K[24] = ((FRX) this).A;
			this.K[25] = ((FRX) this).n;
			this.K[26] = this.N;
			this.K[16] = this.btf;
		}

		public FBy(object source, object owner) : base(owner)
		{
			// Anything that is not an FXj source leaves bqd unset.
			bool flag = !(source is FXj);
			if (!flag)
			{
				this.bqd = (FXj) source;
			}
			Kz();
		}

		protected internal override void xv()
		{
			// A modify request below version 3.0 is rejected.
			bool supported = this.t("3.0");
			if (!supported)
			{
				throw new FHE(752, "QBXMLVersion must be 3.0 or higher to modify invoices.");
			}
		}

		public string U()
		{
			return this.btu.Y();
		}

		public string W()
		{
			return this.S.D();
		}

		public string X()
		{
			return this.S.W();
		}

		public bool c()
		{
			return this.btv.e();
		}

		public string a()
		{
			return this.d.Y();
		}

		public yFR n()
		{
			return this.bte.f();
		}

		public void V(string value)
		{
			this.btu.S(value);
		}

		public void D(string value)
		{
			this.S.l(value);
		}

		public void l(string value)
		{
			this.S.i(value);
		}

		public void J(string value)
		{
			this.d.S(value);
		}
	}
}
