namespace rqo150v
{
	/// <summary>
	/// The fields sales transactions share: IDs, customer, class, dates, addresses, terms, sales rep,
	/// shipping, tax, totals, memo, message, print and e-mail flags, currency and Other. Subclasses
	/// create the customer (I) and put the fields in their slots.
	/// </summary>
	internal abstract class FBt : FRz
	{
		internal FSH w;
		internal FSH r;
		internal FSH b;
		internal FSH v;
		internal FSP D;
		internal FPD I;
		internal FPD d;
		internal FSS bun;
		internal FSH bum;
		internal FRB s;
		internal FRB bup;
		internal FSS buo;
		internal FPD W;
		internal FSH n;
		internal FSS c;
		internal FPD buq;
		internal FPD bur;
		internal FPF T;
		internal FXv buu;
		internal FXv bus;
		internal FPD M;
		internal FSH H;
		internal FPD V;
		internal FPy but;
		internal FPy u;
		internal FPy j;
		internal FPD A;
		internal FSH bux;

		public FBt(object owner) : base(owner)
		{
		}

		protected internal override void Kz()
		{
			this.w = new FSH(this, "", "Id", "TxnID", 2, 0, 2);
			this.r = new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0);
			this.b = new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0);
			this.v = new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16);
			this.D = new FSP(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0);
			this.d = new FPD(this, "", "Class", "ClassRef", 1, 1, 2);
			this.bun = new FSS(this, "", "TransactionDate", "TxnDate", 1, 1, 2);
			this.bum = new FSH(this, "", "RefNumber", "RefNumber", 1, 1, 2, 11);
			this.s = new FRB(this, "", "BillingAddress", "BillAddress", 1, 1, 2);
			this.bup = new FRB(this, "", "ShippingAddress", "ShipAddress", 1, 1, 2);
			this.buo = new FSS(this, "", "DueDate", "DueDate", 1, 1, 2);
			this.W = new FPD(this, "", "SalesRep", "SalesRepRef", 1, 1, 2);
			this.n = new FSH(this, "", "FOB", "FOB", 1, 1, 2, 13);
			this.c = new FSS(this, "", "ShipDate", "ShipDate", 1, 1, 2);
			this.buq = new FPD(this, "", "ShipMethod", "ShipMethodRef", 1, 1, 2);
			this.bur = new FPD(this, "", "ItemSalesTax", "ItemSalesTaxRef", 1, 1, 2);
			this.T = new FPF(this, "", "SalesTaxPercentage", "SalesTaxPercentage", 2, 2, 0);
			this.buu = new FXv(this, "", "SalesTaxTotal", "SalesTaxTotal", 2, 2, 0);
			this.bus = new FXv(this, "", "Subtotal", "Subtotal", 2, 2, 0);
			this.M = new FPD(this, "", "Currency", "CurrencyRef", 2, 2, 0);
			this.H = new FSH(this, "", "Memo", "Memo", 1, 1, 2, 4095);
			this.V = new FPD(this, "", "CustomerMessage", "CustomerMsgRef", 1, 1, 2);
			this.but = new FPy(this, false, "IsToBePrinted", "IsToBePrinted", 1, 1, 2);
			this.u = new FPy(this, false, "IsToBeEmailed", "IsToBeEmailed", 1, 1, 2);
			this.j = new FPy(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2);
			this.A = new FPD(this, "", "CustomerSalesTax", "CustomerSalesTaxCodeRef", 1, 1, 2);
			this.bux = new FSH(this, "", "Other", "Other", 1, 1, 2, 29);
			((FRX) this).A = new FXv(this, "", "Tax1Total", "Tax1Total", 2, 2, 0);
			((FRX) this).n = new FXv(this, "", "Tax2Total", "Tax2Total", 2, 2, 0);
			this.N = new FSH(this, "", "ExchangeRate", "ExchangeRate", 2, 2, 0);
			this.btf = new FPF(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			((FRX) this).A.R("CA2.0");
			((FRX) this).n.R("CA2.0");
			this.N.R("CA2.0");
			this.M.R("8.0");
			this.btf.R("8.0");
			this.j.R("6.0");
			this.u.R("6.0");
		}
	}
}
