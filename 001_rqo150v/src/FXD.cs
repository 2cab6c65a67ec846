namespace rqo150v
{
	internal sealed class FXD : FRR
	{
		public FXD()
		{
			this.g("SalesReceiptLine", 1, 1, 2);
		}

		public FXD(string id) : this()
		{
			KG(id);
			s = id;
		}

		/// <summary>
		/// Element names are set after base setup so they override the base defaults for this line
		/// type.
		/// </summary>
		protected internal override void xw()
		{
			base.xw();
			this.f("SalesReceiptLine");
			Q("SalesReceiptLineGroup");
			((FRg) this).S("SalesReceiptLineRet");
			this.g("SalesReceiptLineGroupRet");
		}
	}
}
