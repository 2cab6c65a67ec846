namespace rqo150v
{
	internal sealed class FHz : FBt
	{
		internal FPk cdk;
		internal FPy q;
		internal FSH K;
		internal FPD t;
		internal FXv A;
		internal FHo P;
		internal FXv cdl;

		/// <summary>
		/// Entity name used to build request and response element names.
		/// </summary>
		internal override string KG()
		{
			return "SalesOrder";
		}

		internal override int xj()
		{
			return -1;
		}

		internal override int xL()
		{
			return 35;
		}

		protected internal override void Kz()
		{
			base.Kz();
			// The table holds 41 slots and the count below must match it; every index assigned
			// later must stay below 41.
			base.K = new FRl[41];
			((FRq) this).s = 41;
			I = new FPD(this, "", "Customer", "CustomerRef", 0, 1, 2);
			cdk = new FPk(this, 0, "IsManuallyClosed", "IsManuallyClosed", 1, 1, 2);
			this.q = new FPy(this, false, "IsFullyInvoiced", "IsFullyInvoiced", 2, 2, 0);
			K = new FSH(this, "", "PONumber", "PONumber", 1, 1, 2);
			this.t = new FPD(this, "", "Terms", "TermsRef", 1, 1, 2);
			this.A = new FXv(this, "", "Amount", "TotalAmount", 2, 2, 0);
			bte = new FPm(this, "LinkedTxn", "", "LinkedTxn", "", 2, 2, 0);
			this.P = new FHo(this, "SalesOrderLine", "SalesOrderLineGroup", "SalesOrderLineRet", "SalesOrderLineGroupRet", 0, 0, 2);
			this.f = new FPD(this, "", "Template", "TemplateRef", 1, 1, 2);
			u = new FPy(this, false, "IsToBeEmailed", "IsToBeEmailed", 1, 1, 2);
			j = new FPy(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2);
			bux = new FSH(this, "", "Other", "Other", 1, 1, 2);
			btf = new FPF(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			cdl = new FXv(this, "", "TotalAmountInHomeCurrency", "TotalAmountInHomeCurrency", 2, 2, 0);
			// Each R call records the lowest protocol version a field is sent for, so older
			// requests leave these fields out.
			u.R("6.0");
			j.R("6.0");
			bux.R("6.0");
			btf.R("8.0");
			this.f.R("3.0");
			cdl.R("8.0");
			// This marks the field for a regional protocol variant rather than a plain version
			// number.
			N.t("CA3.0");
			// Slot positions fix the column order exposed to callers; moving a field to another
			// index changes which column number reads it.
			base.K[25] = cdk;
			base.K[26] = this.q;
			base.K[23] = this.A;
			base.K[0] = w;
			base.K[1] = r;
			base.K[2] = b;
			base.K[3] = this.v;
			base.K[4] = this.D;
			base.K[5] = I;
			base.K[9] = bum;
			base.K[8] = bun;
			base.K[17] = base.c;
			base.K[14] = buo;
			base.K[35] = this.P;
			base.K[11] = bup;
			base.K[10] = s;
			base.K[18] = buq;
			base.K[19] = bur;
			base.K[20] = T;
			base.K[22] = bus;
			base.K[27] = H;
			base.K[28] = base.V;
			base.K[29] = but;
			base.K[15] = base.W;
			base.K[12] = K;
			base.K[13] = this.t;
			base.K[32] = base.A;
			base.K[21] = buu;
			base.K[16] = base.n;
			base.K[6] = d;
			base.K[36] = bte;
			base.K[37] = ((FRX) this).A;
			base.K[38] = ((FRX) this).n;
			base.K[39] = N;
			base.K[7] = this.f;
			base.K[30] = u;
			base.K[31] = j;
			base.K[33] = bux;
			base.K[34] = btf;
			base.K[40] = cdl;
			base.K[24] = M;
		}

		public FHz(object component, object context) : base(context)
		{
			// Only an FSn owner is kept; any other component object is ignored and leaves the
			// owner unset.
			bool isForeign = !(component is FSn);
			if (!isForeign)
			{
				bqd = (FSn) component;
			}
			// Fields must exist before the version check, because the check in the base class may
			// consult them.
			Kz();
			try
			{
				// The default version is applied best effort; an FHm raised here is swallowed so
				// construction still succeeds.
				Kq("3.0");
			}
			catch (FHm)
			{
			}
		}

		/// <summary>
		/// Reading orders needs 2.1 or later, but changing one needs 3.0 or later.
		/// </summary>
		protected internal override void xv()
		{
			bool supported = this.t("3.0");
			if (!supported)
			{
				throw new FHE(752, "QBXMLVersion must be 3.0 or higher to modify Sales Orders.");
			}
		}

		public override void Kq(string version)
		{
			// The version is checked before the base class stores it, so a rejected version never
			// replaces the current one.
			bool supported = FRv.W(version, "2.1");
			if (!supported)
			{
				throw new FHE(752, "The SalesOrder component requires that QBXMLVersion be 2.1 or higher.");
			}
			base.Kq(version);
		}

		public void U(string value)
		{
			K.S(value);
		}

		public void W(string value)
		{
			this.t.l(value);
		}

		public void X(string value)
		{
			this.t.i(value);
		}

		public void c(int value)
		{
			cdk.m(value);
		}

		public void a(string value)
		{
			bux.S(value);
		}

		public string R()
		{
			return K.Y();
		}

		public string c()
		{
			return this.t.D();
		}

		public string V()
		{
			return this.t.W();
		}

		public string h()
		{
			return this.A.l();
		}

		public bool Q()
		{
			return this.q.e();
		}

		public int n()
		{
			return cdk.Q();
		}

		public override yFR xG()
		{
			return this.P.f();
		}

		public yFR S()
		{
			return bte.f();
		}

		public string p()
		{
			return bux.Y();
		}

		/// <summary>
		/// Inventory site, serial and lot columns are per line, so the column supplies the line
		/// index; W() true means a read, otherwise the column value is written and an empty string
		/// returned.
		/// </summary>
		protected internal override string KH(yDH column)
		{
			int index;
			if (column.f("LineItems.InventorySiteId"))
			{
				index = column.Q();
				if (column.W())
				{
					// The index is not range checked here; an out-of-range index fails in the list
					// lookup.
					return ((FXk) this.P.f().Q(index)).l();
				}
				((FXk) this.P.f().Q(index)).S(column.l());
				return "";
			}
			if (column.f("LineItems.InventorySiteName"))
			{
				index = column.Q();
				if (column.W())
				{
					return ((FXk) this.P.f().Q(index)).i();
				}
				((FXk) this.P.f().Q(index)).D(column.l());
				return "";
			}
			if (column.f("LineItems.SerialNumber"))
			{
				index = column.Q();
				if (column.W())
				{
					return ((FXk) this.P.f().Q(index)).Vr();
				}
				((FXk) this.P.f().Q(index)).TV(column.l());
				return "";
			}
			if (column.f("LineItems.LotNumber"))
			{
				index = column.Q();
				if (column.W())
				{
					return ((FXk) this.P.f().Q(index)).VW();
				}
				((FXk) this.P.f().Q(index)).Ts(column.l());
				return "";
			}
			return base.KH(column);
		}
	}
}
