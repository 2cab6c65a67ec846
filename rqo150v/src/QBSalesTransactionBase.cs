namespace rqo150v
{
	/// <summary>
	/// The fields sales transactions share: IDs, customer, class, dates, addresses, terms, sales rep,
	/// shipping, tax, totals, memo, message, print and e-mail flags, currency and Other. Subclasses
	/// create the customer (I) and put the fields in their slots.
	/// </summary>
	internal abstract class QBSalesTransactionBase : QBTransactionWithLines
	{
		internal QBTextField txnId;
		internal QBTextField timeCreated;
		internal QBTextField timeModified;
		internal QBTextField editSequence;
		internal QBIntegerField txnNumber;
		internal QBRefField customer;
		internal QBRefField classRef;
		internal QBDateField txnDate;
		internal QBTextField refNumber;
		internal QBAddressField billingAddress;
		internal QBAddressField shippingAddress;
		internal QBDateField dueDate;
		internal QBRefField salesRep;
		internal QBTextField fob;
		internal QBDateField shipDate;
		internal QBRefField shipMethod;
		internal QBRefField itemSalesTax;
		internal QBDecimalField salesTaxPercentage;
		internal QBMoneyField salesTaxTotal;
		internal QBMoneyField subtotal;
		internal QBRefField currency;
		internal QBTextField memo;
		internal QBRefField customerMessage;
		internal QBBoolField isToBePrinted;
		internal QBBoolField isToBeEmailed;
		internal QBBoolField isTaxIncluded;
		internal QBRefField customerSalesTaxCode;
		internal QBTextField other;

		public QBSalesTransactionBase(object owner) : base(owner)
		{
		}

		/// <summary>
		/// Creates the shared fields only. QBSalesTransaction calls this first, then creates the
		/// customer and lays out the slots, so every shared field it lists must already exist here.
		/// </summary>
		protected internal override void CreateFields()
		{
			this.txnId = new QBTextField(this, "", "Id", "TxnID", 2, 0, 2);
			this.timeCreated = new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0);
			this.timeModified = new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0);
			this.editSequence = new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16);
			this.txnNumber = new QBIntegerField(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0);
			this.classRef = new QBRefField(this, "", "Class", "ClassRef", 1, 1, 2);
			this.txnDate = new QBDateField(this, "", "TransactionDate", "TxnDate", 1, 1, 2);
			this.refNumber = new QBTextField(this, "", "RefNumber", "RefNumber", 1, 1, 2, 11);
			this.billingAddress = new QBAddressField(this, "", "BillingAddress", "BillAddress", 1, 1, 2);
			this.shippingAddress = new QBAddressField(this, "", "ShippingAddress", "ShipAddress", 1, 1, 2);
			this.dueDate = new QBDateField(this, "", "DueDate", "DueDate", 1, 1, 2);
			this.salesRep = new QBRefField(this, "", "SalesRep", "SalesRepRef", 1, 1, 2);
			this.fob = new QBTextField(this, "", "FOB", "FOB", 1, 1, 2, 13);
			this.shipDate = new QBDateField(this, "", "ShipDate", "ShipDate", 1, 1, 2);
			this.shipMethod = new QBRefField(this, "", "ShipMethod", "ShipMethodRef", 1, 1, 2);
			this.itemSalesTax = new QBRefField(this, "", "ItemSalesTax", "ItemSalesTaxRef", 1, 1, 2);
			this.salesTaxPercentage = new QBDecimalField(this, "", "SalesTaxPercentage", "SalesTaxPercentage", 2, 2, 0);
			this.salesTaxTotal = new QBMoneyField(this, "", "SalesTaxTotal", "SalesTaxTotal", 2, 2, 0);
			this.subtotal = new QBMoneyField(this, "", "Subtotal", "Subtotal", 2, 2, 0);
			this.currency = new QBRefField(this, "", "Currency", "CurrencyRef", 2, 2, 0);
			this.memo = new QBTextField(this, "", "Memo", "Memo", 1, 1, 2, 4095);
			this.customerMessage = new QBRefField(this, "", "CustomerMessage", "CustomerMsgRef", 1, 1, 2);
			this.isToBePrinted = new QBBoolField(this, false, "IsToBePrinted", "IsToBePrinted", 1, 1, 2);
			this.isToBeEmailed = new QBBoolField(this, false, "IsToBeEmailed", "IsToBeEmailed", 1, 1, 2);
			this.isTaxIncluded = new QBBoolField(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2);
			this.customerSalesTaxCode = new QBRefField(this, "", "CustomerSalesTax", "CustomerSalesTaxCodeRef", 1, 1, 2);
			this.other = new QBTextField(this, "", "Other", "Other", 1, 1, 2, 29);
			// These four fields are not declared in this class. They are set here so that each
			// sales transaction creates them along with the rest.
			this.tax1Total = new QBMoneyField(this, "", "Tax1Total", "Tax1Total", 2, 2, 0);
			this.tax2Total = new QBMoneyField(this, "", "Tax2Total", "Tax2Total", 2, 2, 0);
			// Both fields use the name and element "ExchangeRate": the text field is tagged for
			// "CA2.0" and the decimal field for "8.0".
			this.regionalExchangeRate = new QBTextField(this, "", "ExchangeRate", "ExchangeRate", 2, 2, 0);
			this.exchangeRate = new QBDecimalField(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			// Minimum versions are set after all fields exist. Fields not listed below get no
			// minimum from this method.
			this.tax1Total.SetMinimumVersion("CA2.0");
			this.tax2Total.SetMinimumVersion("CA2.0");
			this.regionalExchangeRate.SetMinimumVersion("CA2.0");
			this.currency.SetMinimumVersion("8.0");
			this.exchangeRate.SetMinimumVersion("8.0");
			this.isTaxIncluded.SetMinimumVersion("6.0");
			this.isToBeEmailed.SetMinimumVersion("6.0");
		}
	}
}
