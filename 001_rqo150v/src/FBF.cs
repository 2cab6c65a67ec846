namespace rqo150v
{
	/// <summary>
	/// Adds the vendor and AP account and makes the transaction date a field that can be edited.
	/// </summary>
	internal abstract class FBF : FBk
	{
		internal FPD btt;
		internal FPD x;

		public FBF(object owner) : base(owner)
		{
		}

		protected internal override void Kz()
		{
			base.Kz();
			this.btt = new FPD(this, "", "Vendor", "VendorRef", 0, 1, 2);
			this.x = new FPD(this, "", "APAccount", "APAccountRef", 1, 1, 2);
			// This replaces U from the base class, which FBk never assigns.
			this.U = new FSS(this, "", "TransactionDate", "TxnDate", 0, 1, 2);
			this.x.R("2.0");
		}

		public string h()
		{
			return this.x.W();
		}

		public string p()
		{
			return this.x.D();
		}

		public string Y()
		{
			return this.btt.W();
		}

		public string S()
		{
			return this.btt.D();
		}

		public void m(string value)
		{
			this.x.i(value);
		}

		public void g(string value)
		{
			this.x.l(value);
		}

		public void B(string value)
		{
			this.btt.i(value);
		}

		public void e(string value)
		{
			this.btt.l(value);
		}
	}
}
