using System;

namespace rqo150v
{
	internal abstract class FBu: FBk
	{
		internal FPD C;
		internal FPD K;

		internal override int xj()
		{
			return 16;
		}

		internal override int xL()
		{
			return 18;
		}
		protected internal override void Kz()
		{
			
			base.K = new FRl[22];
			((FRq)this).s = 22;

			base.Kz();	// Set up base fields
			// Now the specific ones
			C = new FPD(this, "", "Payee", "PayeeEntityRef", 1, 1, 2);
			K = new FPD(this, "", "Account", "AccountRef", 0, 1, 2);
			base.U = new FSS(this, "", "TransactionDate", "TxnDate", 1, 1, 2);
			btr = new FXv(this, "", "Amount", "Amount", 2, 2);

			base.K[0] = h;
			base.K[4] = this.y;
			base.K[6] = C;
			base.K[5] = K;
			base.K[10] = this.q;
			base.K[7] = base.U;
			base.K[15] = bts;
			base.K[16] = ((FRz)this).s;
			base.K[17] = j;
			base.K[18] = e;
			base.K[8] = btr;
			base.K[9] = s;
			base.K[11] = btq;
			base.K[12] = this.A;
			base.K[13] = this.v;
			base.K[1] = u;
			base.K[2] = base.Y;
			base.K[3] = n;
			base.K[19] = ((FRX)this).A;
			base.K[20] = ((FRX)this).n;
			base.K[21] = N;

			//======================

			base.K[14] = btf;
		}
		public FBu(System.Object owner) :base(owner)
		{
			Kz();
		}
		protected internal override void xv()
		{
			//// ==================================
			//// BOF: Pre-Has-Id Validation
			//// ==================================
			if (! t("6.0"))
			{
				throw new FHE(752, "QBXMLVersion must be 6.0 or higher to modify Credit Card transactions.");
			}
			//// ==================================
			//// EOF: Pre-Has-Id Validation
			//// ==================================
		}
		public System.String p()
		{
			return C.W();
		}
		public System.String B()
		{
			return C.D();
		}
		public System.String V()
		{
			return K.W();
		}

		public System.String U()
		{
			return K.D();
		}
		public void W(System.String value)
		{
			C.i(value);
		}
		public void O(System.String value)
		{
			C.l(value);
		}
		public void Q(System.String value)
		{
			K.i(value);
		}
		public void Y(System.String value)
		{
			K.l(value);
		}

	}
}
