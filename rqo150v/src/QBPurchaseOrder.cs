namespace rqo150v
{
	/// <summary>
	/// A purchase order, its fields in the order of PurchaseOrderAdd (with the returned ones in the
	/// order of PurchaseOrderRet): vendor and ship-to, addresses, terms and dates, the linked
	/// transactions and the item and item-group lines.
	/// </summary>
	internal sealed class QBPurchaseOrder : QBTransactionModel
	{
		internal QBRefField vendor;
		internal QBRefField shipTo;
		internal QBRefField terms;
		internal QBRefField shipMethod;
		internal QBItemLineList lines;

		public QBPurchaseOrder(object owner) : base(owner)
		{
			CreateFields();
		}

		internal override string EntityName()
		{
			return "PurchaseOrder";
		}

		protected internal override void CreateFields()
		{
			vendor = new QBRefField(this, "", "Vendor", "VendorRef", 1, 1, 2);
			shipTo = new QBRefField(this, "", "ShipToEntity", "ShipToEntityRef", 1, 1, 2);
			terms = new QBRefField(this, "", "Terms", "TermsRef", 1, 1, 2);
			shipMethod = new QBRefField(this, "", "ShipMethod", "ShipMethodRef", 1, 1, 2);
			// The line list reads PurchaseOrderLineRet as item lines and PurchaseOrderLineGroupRet
			// as group lines.
			lines = new QBItemLineList(this, "PurchaseOrderLine", "PurchaseOrderLineGroup", "PurchaseOrderLineRet", "PurchaseOrderLineGroupRet", 1, 1, 2);
			linkedTxns = new QBLinkedTxnList(this, "LinkedTxn", "", "LinkedTxn", "", 2, 2, 0);
			// Currency and exchange rate are known from version 8.0 and are refused below it when
			// set.
			QBRefField currency = new QBRefField(this, "", "Currency", "CurrencyRef", 1, 1, 2);
			currency.SetMinimumVersion("8.0");
			currency.MarkConditional();
			exchangeRate = new QBDecimalField(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			exchangeRate.SetMinimumVersion("8.0");
			exchangeRate.MarkConditional();
			// The slot order is the element order of the request and of the read-back. A new field
			// must go where PurchaseOrderAdd expects it, not at the end.
			slots = new QBField[]
			{
				new QBTextField(this, "", "Id", "TxnID", 2, 0, 2),
				new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new QBIntegerField(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				vendor,
				new QBRefField(this, "", "Class", "ClassRef", 1, 1, 2),
				shipTo,
				new QBRefField(this, "", "Template", "TemplateRef", 1, 1, 2),
				new QBDateField(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new QBTextField(this, "", "RefNumber", "RefNumber", 1, 1, 2, 11),
				new QBAddressField(this, "", "VendorAddress", "VendorAddress", 1, 1, 2),
				new QBAddressField(this, "", "ShippingAddress", "ShipAddress", 1, 1, 2),
				terms,
				new QBDateField(this, "", "DueDate", "DueDate", 1, 1, 2),
				new QBDateField(this, "", "ExpectedDate", "ExpectedDate", 1, 1, 2),
				shipMethod,
				new QBTextField(this, "", "FOB", "FOB", 1, 1, 2, 13),
				new QBMoneyField(this, "", "TotalAmount", "TotalAmount", 2, 2, 0),
				currency,
				exchangeRate,
				new QBTextField(this, "", "Memo", "Memo", 1, 1, 2, 4095),
				new QBTextField(this, "", "VendorMessage", "VendorMsg", 1, 1, 2, 99),
				new QBBoolField(this, false, "IsToBePrinted", "IsToBePrinted", 1, 1, 2),
				Since(new QBBoolField(this, false, "IsToBeEmailed", "IsToBeEmailed", 1, 1, 2)),
				Since(new QBBoolField(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2)),
				Since(new QBRefField(this, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2)),
				Since(new QBTextField(this, "", "Other1", "Other1", 1, 1, 2, 25)),
				Since(new QBTextField(this, "", "Other2", "Other2", 1, 1, 2, 29)),
				new QBTextField(this, "", "IsManuallyClosed", "IsManuallyClosed", 2, 1, 2),
				new QBBoolField(this, false, "IsFullyReceived", "IsFullyReceived", 2, 2, 0),
				linkedTxns,
				lines
			};
			slotCount = slots.Length;
		}

		/// <summary>
		/// A field known from version 6.0, refused below it when set.
		/// </summary>
		private static QBField Since(QBField field)
		{
			// The same field is returned, so the call can wrap a field inline in the slot array.
			field.SetMinimumVersion("6.0");
			field.MarkConditional();
			return field;
		}
	}
}
