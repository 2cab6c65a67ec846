namespace rqo150v
{
	/// <summary>
	/// A purchase order, its fields in the order of PurchaseOrderAdd (with the returned ones in the
	/// order of PurchaseOrderRet): vendor and ship-to, addresses, terms and dates, the linked
	/// transactions and the item and item-group lines.
	/// </summary>
	internal sealed class QBPurchaseOrder : FRX
	{
		internal FPD vendor;
		internal FPD shipTo;
		internal FPD terms;
		internal FPD shipMethod;
		internal FBl lines;

		public QBPurchaseOrder(object owner) : base(owner)
		{
			Kz();
		}

		internal override string KG()
		{
			return "PurchaseOrder";
		}

		protected internal override void Kz()
		{
			vendor = new FPD(this, "", "Vendor", "VendorRef", 1, 1, 2);
			shipTo = new FPD(this, "", "ShipToEntity", "ShipToEntityRef", 1, 1, 2);
			terms = new FPD(this, "", "Terms", "TermsRef", 1, 1, 2);
			shipMethod = new FPD(this, "", "ShipMethod", "ShipMethodRef", 1, 1, 2);
			lines = new FBl(this, "PurchaseOrderLine", "PurchaseOrderLineGroup", "PurchaseOrderLineRet", "PurchaseOrderLineGroupRet", 1, 1, 2);
			bte = new FPm(this, "LinkedTxn", "", "LinkedTxn", "", 2, 2, 0);
			FPD currency = new FPD(this, "", "Currency", "CurrencyRef", 1, 1, 2);
			currency.R("8.0");
			currency.t();
			btf = new FPF(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			btf.R("8.0");
			btf.t();
			K = new FRl[]
			{
				new FSH(this, "", "Id", "TxnID", 2, 0, 2),
				new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new FSP(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				vendor,
				new FPD(this, "", "Class", "ClassRef", 1, 1, 2),
				shipTo,
				new FPD(this, "", "Template", "TemplateRef", 1, 1, 2),
				new FSS(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new FSH(this, "", "RefNumber", "RefNumber", 1, 1, 2, 11),
				new FRB(this, "", "VendorAddress", "VendorAddress", 1, 1, 2),
				new FRB(this, "", "ShippingAddress", "ShipAddress", 1, 1, 2),
				terms,
				new FSS(this, "", "DueDate", "DueDate", 1, 1, 2),
				new FSS(this, "", "ExpectedDate", "ExpectedDate", 1, 1, 2),
				shipMethod,
				new FSH(this, "", "FOB", "FOB", 1, 1, 2, 13),
				new FXv(this, "", "TotalAmount", "TotalAmount", 2, 2, 0),
				currency,
				btf,
				new FSH(this, "", "Memo", "Memo", 1, 1, 2, 4095),
				new FSH(this, "", "VendorMessage", "VendorMsg", 1, 1, 2, 99),
				new FPy(this, false, "IsToBePrinted", "IsToBePrinted", 1, 1, 2),
				Since(new FPy(this, false, "IsToBeEmailed", "IsToBeEmailed", 1, 1, 2)),
				Since(new FPy(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2)),
				Since(new FPD(this, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2)),
				Since(new FSH(this, "", "Other1", "Other1", 1, 1, 2, 25)),
				Since(new FSH(this, "", "Other2", "Other2", 1, 1, 2, 29)),
				new FSH(this, "", "IsManuallyClosed", "IsManuallyClosed", 2, 1, 2),
				new FPy(this, false, "IsFullyReceived", "IsFullyReceived", 2, 2, 0),
				bte,
				lines
			};
			s = K.Length;
		}

		/// <summary>
		/// A field known from version 6.0, refused below it when set.
		/// </summary>
		private static FRl Since(FRl field)
		{
			field.R("6.0");
			field.t();
			return field;
		}
	}
}
