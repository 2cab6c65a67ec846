using System;

namespace rqo150v
{
	internal sealed class FBq: FBk
	{
		internal override System.String KG()
		{
			return "Check";
		}
		internal override int xj()
		{
			return 19;
		}

		internal override int xL()
		{
			return 21;
		}
		internal FPD T = null;
		internal FPD Q = null;
		internal FRB bud = null;
		internal FPy r = null;
		internal FPy s = null;
		internal FPD F = null; //Added 6.0+
		internal FBv k = null;
		protected internal override void Kz()
		{
			base.Kz();
			K = new FRl[25];
			((FRq)this).s = 25;
			T = new FPD(this, "", "Payee", "PayeeEntityRef", 1, 1, 2);
			Q = new FPD(this, "", "Account", "AccountRef", 0, 1, 2);
			btr = new FXv(this, "", "Amount", "Amount", 2, 2);
			bud = new FRB(this, "", "Address", "Address", 1, 1, 2);
			r = new FPy(this, false, "IsToBePrinted", "IsToBePrinted", 1, 1, 2);
			base.U = new FSS(this, "", "TransactionDate", "TxnDate", 0, 1, 2);
			F = new FPD(this, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2);
			s = new FPy(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2);
			k = new FBv(this, "ApplyCheckToTxn", "ApplyCheckToTxn", 1, 1, 2);
			//version conditional fields -- note how they are set but unavailable until needed.
			s.R("6.0");
			F.R("6.0");
			k.R("7.0");
			bud.t();
			F.t();
			s.t();
			k.t();
			//======================
			K[0] = h;
			K[1] = u;
			K[2] = Y;
			K[3] = base.n;
			K[4] = this.y;
			K[6] = T;
			K[8] = base.U;
			K[5] = Q;
			K[9] = btr;
			K[10] = base.s;
			K[18] = bts;
			K[19] = ((FRz)this).s;
			K[20] = j;
			K[21] = e;
			K[12] = bud;
			K[11] = btq;
			K[7] = this.q;
			K[14] = s;
			K[15] = F;
			K[13] = r;
			K[22] = ((FRX)this).A;
			K[23] = ((FRX)this).n;
			K[24] = N;

			K[16] = btf;
			K[17] = k;
		}
		protected internal override void xv()
		{
			//// ==================================
			//// BOF: Pre-Has-Id Validation
			//// ==================================
			if (! t("6.0"))
			{
				throw new FHE(752, "QBXMLVersion must be 6.0 or higher to modify Checks.");
			}
			//// ==================================
			//// EOF: Pre-Has-Id Validation
			//// ==================================
		}
		public FBq(System.Object parent, System.Object owner) :base(owner)
		{
			// ==================================
			// BOF: Handle/Assert null Parent
			// ==================================
			if (parent is FXH)
			{
				this.bqd = (FXH)parent;
			}
			// ==================================
			// EOF: Handle/Assert null Parent
			// ==================================
			this.Kz();
		}
		public System.String W()
		{
			return T.W();
		}
		public System.String n()
		{
			return T.D();
		}
		public System.String O()
		{
			return Q.W();
		}
		public System.String a()
		{
			return Q.D();
		}
		public System.String t()
		{
			return bud.SI();
		}
		public bool f()
		{
			return r.e();
		}
		public void p(System.String value)
		{
			T.i(value);
		}
		public void B(System.String value)
		{
			T.l(value);
		}
		public void V(System.String value)
		{
			Q.i(value);
		}
		public void U(System.String value)
		{
			Q.l(value);
		}
		public void c(System.String value)
		{
			bud.bi(value);
		}
		public void W(bool value)
		{
			this.r.O(value);
		}

		protected internal override System.String KH(yDH node)
		{
			if (node.f("ApplyCheckToTxnId"))
			{
				if (node.W())
				{
					//zero it out
					return k.Q("TxnID");
				}
				else // it's a valid value.
				{
					k.U("TxnID", node.l());
					return "";
				}
			}
			else if (node.f("ApplyCheckToTxnAmount"))
			{
				if (node.W())
				{
					//zero it out
					return k.Q("Amount");
				}
				else // it's a valid value.
				{
					k.U("Amount", node.l());
					return "";
				}
			}
			return base.KH(node);
		}
		}
}
