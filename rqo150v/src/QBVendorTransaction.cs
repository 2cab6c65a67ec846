namespace rqo150v
{
	/// <summary>
	/// Adds the vendor and AP account and makes the transaction date a field that can be edited.
	/// </summary>
	internal abstract class QBVendorTransaction : QBPurchaseTransaction
	{
		internal QBRefField vendor;
		internal QBRefField apAccount;

		public QBVendorTransaction(object owner) : base(owner)
		{
		}

		protected internal override void CreateFields()
		{
			base.CreateFields();
			this.vendor = new QBRefField(this, "", "Vendor", "VendorRef", 0, 1, 2);
			this.apAccount = new QBRefField(this, "", "APAccount", "APAccountRef", 1, 1, 2);
			// This replaces U from the base class, which QBPurchaseTransaction never assigns.
			this.txnDate = new QBDateField(this, "", "TransactionDate", "TxnDate", 0, 1, 2);
			this.apAccount.SetMinimumVersion("2.0");
		}

		public string APAccountName()
		{
			return this.apAccount.FullName();
		}

		public string APAccountId()
		{
			return this.apAccount.ListId();
		}

		public string VendorName()
		{
			return this.vendor.FullName();
		}

		public string VendorId()
		{
			return this.vendor.ListId();
		}

		public void SetAPAccountName(string value)
		{
			this.apAccount.SetFullName(value);
		}

		public void SetAPAccountId(string value)
		{
			this.apAccount.SetListId(value);
		}

		public void SetVendorName(string value)
		{
			this.vendor.SetFullName(value);
		}

		public void SetVendorId(string value)
		{
			this.vendor.SetListId(value);
		}
	}
}
