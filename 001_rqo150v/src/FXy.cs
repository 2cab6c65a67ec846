using System;

namespace rqo150v
{
	internal sealed class FXy : FBt
	{
		internal FXv N;
		internal FPD s;
		internal FSH cdm;
		internal FPD U;
		internal FPy f;
		internal FPu cdn;
		internal FXF v;

		internal override string KG()
		{
			return "SalesReceipt";
		}

		internal override int xL()
		{
			return 36;
		}

		internal override int xj()
		{
			return -1;
		}

		protected internal override void Kz()
		{
			base.Kz();
			// 40 slots with a matching count; every index below must stay under 40.
			K = new FRl[40];
			((FRq) this).s = 40;
			I = new FPD(this, "", "Customer", "CustomerRef", 1, 1, 2);
			N = new FXv(this, "", "TotalAmount", "TotalAmount", 2, 2, 0);
			s = new FPD(this, "", "DepositToAccount", "DepositToAccountRef", 1, 1, 2);
			// The last argument limits the check number to 25 characters.
			cdm = new FSH(this, "", "CheckNumber", "CheckNumber", 1, 1, 2, 25);
			U = new FPD(this, "", "PaymentMethod", "PaymentMethodRef", 1, 1, 2);
			f = new FPy(this, false, "IsPending", "IsPending", 1, 1, 2);
			this.v = new FXF(this, "SalesReceiptLine", "SalesReceiptLineGroup", "SalesReceiptLineRet", "SalesReceiptLineGroupRet", 0, 0, 2);
			cdn = new FPu(this, "CreditCardTxnInfo", "CreditCardTxnInfo", 1, 2, 2);
			((FRz) this).f = new FPD(this, "", "Template", "TemplateRef", 1, 1, 2);
			// Credit card data is sent only from version 4.1 and is marked EXCLUDE so it is left
			// out unless set.
			cdn.R("4.1");
			cdn.t();
			cdn.i("EXCLUDE");
			((FRz) this).f.R("3.0");
			K[0] = w;
			K[1] = r;
			K[2] = b;
			K[3] = base.v;
			K[4] = this.D;
			K[5] = I;
			K[32] = s;
			K[9] = bum;
			K[8] = bun;
			K[17] = c;
			K[15] = buo;
			K[36] = this.v;
			K[11] = bup;
			K[10] = base.s;
			K[18] = buq;
			K[20] = bur;
			K[21] = T;
			K[23] = bus;
			K[24] = N;
			K[25] = M;
			K[26] = H;
			K[27] = base.V;
			K[28] = but;
			K[16] = W;
			K[12] = f;
			K[13] = cdm;
			K[14] = U;
			K[31] = this.A;
			K[22] = buu;
			K[19] = base.n;
			K[6] = d;
			K[33] = cdn;
			K[37] = ((FRX) this).A;
			K[38] = ((FRX) this).n;
			K[39] = base.N;
			K[7] = ((FRz) this).f;
			K[35] = btf;
			K[34] = bux;
			K[29] = u;
			K[30] = j;
		}

		public FXy(object component, object context) : base(context)
		{
			// Only an FSl owner is kept; other component objects leave the owner unset.
			bool isForeign = !(component is FSl);
			if (!isForeign)
			{
				bqd = (FSl) component;
			}
			Kz();
		}

		public string S()
		{
			return N.l();
		}

		public string i()
		{
			return s.W();
		}

		public string V()
		{
			return s.D();
		}

		public string h()
		{
			return cdm.Y();
		}

		public string B()
		{
			return U.W();
		}

		public string g()
		{
			return U.D();
		}

		public bool p()
		{
			return f.e();
		}

		public string Y()
		{
			return cdn.xH();
		}

		public override yFR xG()
		{
			return this.v.f();
		}

		public void l(string value)
		{
			s.i(value);
		}

		public void B(string value)
		{
			s.l(value);
		}

		public void k(string value)
		{
			cdm.S(value);
		}

		public void Y(string value)
		{
			U.i(value);
		}

		public void n(string value)
		{
			U.l(value);
		}

		public void h(bool value)
		{
			f.t(value);
		}

		public void V(string value)
		{
			cdn.g(value);
		}

		/// <summary>
		/// A group line has no inventory site, serial or lot number: they read as "".
		/// Credit card paths are tested first, so a column under CreditCardTxnInfo never reaches
		/// the line item or base handling.
		/// </summary>
		protected internal override string KH(yDH column)
		{
			int index;
			if (column.f("CreditCardTxnInfo") || column.f("CCAggregate"))
			{
				if (column.W())
				{
					return this.Y();
				}
				V(column.l());
				return "";
			}
			if (column.p().StartsWith("CreditCardTxnInfo/CreditCardTxnInputInfo/"))
			{
				if (column.W())
				{
					// The fixed lengths 41 and 42 strip the
					// "CreditCardTxnInfo/CreditCardTxnInputInfo/" and "...ResultInfo/" prefixes,
					// leaving the subfield name.
					return cdn.Q(yDX.YY(column.p(), 41));
				}
				cdn.U(yDX.YY(column.p(), 41), column.l());
				return "";
			}
			if (column.p().StartsWith("CreditCardTxnInfo/CreditCardTxnResultInfo/"))
			{
				if (column.W())
				{
					return cdn.Q(yDX.YY(column.p(), 42));
				}
				cdn.U(yDX.YY(column.p(), 42), column.l());
				return "";
			}
			if (column.f("LineItems.InventorySiteId"))
			{
				index = column.Q();
				if (column.W())
				{
					return this.v.f().Q(index) is FXD ? ((FXD) this.v.f().Q(index)).l() : "";
				}
				((FXD) this.v.f().Q(index)).S(column.l());
				return "";
			}
			if (column.f("LineItems.InventorySiteName"))
			{
				index = column.Q();
				if (column.W())
				{
					return this.v.f().Q(index) is FXD ? ((FXD) this.v.f().Q(index)).i() : "";
				}
				((FXD) this.v.f().Q(index)).D(column.l());
				return "";
			}
			if (column.f("LineItems.SerialNumber"))
			{
				index = column.Q();
				if (column.W())
				{
					return this.v.f().Q(index) is FXD ? ((FXD) this.v.f().Q(index)).Vr() : "";
				}
				((FXD) this.v.f().Q(index)).TV(column.l());
				return "";
			}
			if (column.f("LineItems.LotNumber"))
			{
				index = column.Q();
				if (column.W())
				{
					return this.v.f().Q(index) is FXD ? ((FXD) this.v.f().Q(index)).VW() : "";
				}
				((FXD) this.v.f().Q(index)).Ts(column.l());
				return "";
			}
			return base.KH(column);
		}

		/// <summary>
		/// Changing a receipt needs version 5.0 or later.
		/// </summary>
		protected internal override void xv()
		{
			bool supported = this.t("5.0");
			if (!supported)
			{
				throw new FHE(752, "QBXMLVersion must be 5.0 or higher to modify Sales Receipts.");
			}
		}
	}
}
