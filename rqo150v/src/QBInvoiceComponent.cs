namespace rqo150v
{
	/// <summary>
	/// The invoice component the invoice builders fill: the invoice, its item lines and linked
	/// transactions by index.
	/// </summary>
	internal sealed class QBInvoiceComponent : QBSalesComponent
	{
		/// <summary>
		/// Kept as a plain field on this object rather than as an entity setting, so it never goes
		/// through EntitySetting.
		/// </summary>
		private bool includeLinked;

		/// <summary>
		/// Hides the base entity field with the concrete type. It refers to the same object the
		/// base class was given, so changes made through either field show up in both.
		/// </summary>
		internal new QBSalesTransaction entity;

		/// <summary>
		/// Builds a new "Invoice" transaction and passes it to the private constructor, so the base
		/// class and this class share one instance.
		/// </summary>
		public QBInvoiceComponent() : this(new QBSalesTransaction("Invoice"))
		{
		}

		/// <summary>
		/// The base class works directly on this invoice's own line and link collections. Replacing
		/// either collection on the invoice afterwards would leave the base class holding the old
		/// one.
		/// </summary>
		private QBInvoiceComponent(QBSalesTransaction invoice) : base(invoice, invoice.lines, invoice.linkTo)
		{
			entity = invoice;
		}

		public string GetLineLineId(int index)
		{
			// Line getters and setters share one name string per field. The two-argument Line
			// reads a field and the three-argument Line writes it, both on the line at the given
			// index.
			return Line(index, "LineId");
		}

		public bool GetIncludeLinkedTxns()
		{
			return includeLinked;
		}

		public void SetLineRatePercent(int index, string value)
		{
			Line(index, "RatePercent", value);
		}

		public string GetLineItemGroupName(int index)
		{
			return Line(index, "ItemGroupName");
		}

		public string GetLinkedLinkType(int index)
		{
			// Linked indexes the linked transactions, which are counted by GetLinkedTxnCount and
			// not by GetLineCount.
			return Linked(index, "LinkType");
		}

		public string GetLineItemId(int index)
		{
			return Line(index, "ItemId");
		}

		public string GetLinkedTxnDate(int index)
		{
			return Linked(index, "TxnDate");
		}

		public string GetLineItemName(int index)
		{
			return Line(index, "ItemName");
		}

		public string GetLineClassName(int index)
		{
			return Line(index, "ClassName");
		}

		public string GetLineOverrideItemAccountName(int index)
		{
			return Line(index, "OverrideItemAccountName");
		}

		public string GetLineLinkToTxnLineId(int index)
		{
			return Line(index, "LinkToTxnLineId");
		}

		public string GetLineDescription(int index)
		{
			return Line(index, "Description");
		}

		public string GetLineRate(int index)
		{
			return Line(index, "Rate");
		}

		public string GetLineServiceDate(int index)
		{
			return Line(index, "ServiceDate");
		}

		public string GetLineOther1(int index)
		{
			return Line(index, "Other1");
		}

		public string GetLineQuantity(int index)
		{
			return Line(index, "Quantity");
		}

		public string GetLineUnitOfMeasure(int index)
		{
			return Line(index, "UnitOfMeasure");
		}

		public string GetLineRatePercent(int index)
		{
			return Line(index, "RatePercent");
		}

		public string GetLinkedTxnID(int index)
		{
			return Linked(index, "TxnID");
		}

		public string GetLineSalesTaxCodeId(int index)
		{
			return Line(index, "SalesTaxCodeId");
		}

		public string GetLineLinkToTxnId(int index)
		{
			return Line(index, "LinkToTxnId");
		}

		public string GetLineItemGroupId(int index)
		{
			return Line(index, "ItemGroupId");
		}

		public string GetLineAmount(int index)
		{
			return Line(index, "Amount");
		}

		public string GetLinkedAmount(int index)
		{
			return Linked(index, "Amount");
		}

		public string GetLineOverrideItemAccountId(int index)
		{
			return Line(index, "OverrideItemAccountId");
		}

		public string GetLineClassId(int index)
		{
			return Line(index, "ClassId");
		}

		public string GetLineOther2(int index)
		{
			return Line(index, "Other2");
		}

		public string GetLinkedRefNumber(int index)
		{
			return Linked(index, "RefNumber");
		}

		public string GetLineSalesTaxCodeName(int index)
		{
			return Line(index, "SalesTaxCodeName");
		}

		public void SetCustomerMessageName(string value)
		{
			// Setters pass a single "Name=value" string, while getters pass only the bare name.
			// The value is appended unchanged.
			EntitySetting("CustomerMessageName=" + value);
		}

		public void SetLineClassName(int index, string value)
		{
			Line(index, "ClassName", value);
		}

		public string GetDueDate()
		{
			return EntitySetting("DueDate");
		}

		public void SetLineItemName(int index, string value)
		{
			Line(index, "ItemName", value);
		}

		public void SetARAccountId(string value)
		{
			EntitySetting("ARAccountId=" + value);
		}

		public string GetCustomerId()
		{
			return EntitySetting("CustomerId");
		}

		public void SetTemplateName(string value)
		{
			EntitySetting("TemplateName=" + value);
		}

		/// <summary>
		/// Sets the invoice-level link list, which is separate from the per-line LinkToTxnId set
		/// through SetLineLinkToTxnId.
		/// </summary>
		public void SetLinkToTxnId(string value)
		{
			LinkTo(value);
		}

		public void Read(string value)
		{
			Get(value);
		}

		public string GetLinkedTxnType(int index)
		{
			return Linked(index, "TxnType");
		}

		public void SetRefNumber(string value)
		{
			EntitySetting("RefNumber=" + value);
		}

		public void SetTransactionDate(string value)
		{
			EntitySetting("TransactionDate=" + value);
		}

		public void SetMemo(string value)
		{
			EntitySetting("Memo=" + value);
		}

		public void SetShipDate(string value)
		{
			EntitySetting("ShipDate=" + value);
		}

		public void SetItemSalesTaxName(string value)
		{
			EntitySetting("ItemSalesTaxName=" + value);
		}

		public void SetPONumber(string value)
		{
			EntitySetting("PONumber=" + value);
		}

		public void SetShipMethodName(string value)
		{
			EntitySetting("ShipMethodName=" + value);
		}

		public void SetTermsName(string value)
		{
			EntitySetting("TermsName=" + value);
		}

		public void SetTermsId(string value)
		{
			EntitySetting("TermsId=" + value);
		}

		public void SetSalesRepName(string value)
		{
			EntitySetting("SalesRepName=" + value);
		}

		public string Option(string value)
		{
			return Config(value);
		}

		public void SetItemSalesTaxId(string value)
		{
			EntitySetting("ItemSalesTaxId=" + value);
		}

		public void SetSalesRepId(string value)
		{
			EntitySetting("SalesRepId=" + value);
		}

		public void SetTemplateId(string value)
		{
			EntitySetting("TemplateId=" + value);
		}

		public void SetShipMethodId(string value)
		{
			EntitySetting("ShipMethodId=" + value);
		}

		public void SetLineUnitOfMeasure(int index, string value)
		{
			Line(index, "UnitOfMeasure", value);
		}

		public string GetARAccountName()
		{
			return EntitySetting("ARAccountName");
		}

		public void SetDueDate(string value)
		{
			EntitySetting("DueDate=" + value);
		}

		public string GetCustomerMessageId()
		{
			return EntitySetting("CustomerMessageId");
		}

		public void SetARAccountName(string value)
		{
			EntitySetting("ARAccountName=" + value);
		}

		public int GetIsFinanceCharge()
		{
			// Three-state read: 1 means "true", 2 means "false", and 0 means anything else,
			// including an unset value. The comparison is ordinal and case-sensitive, so "True"
			// maps to 0.
			return EntitySetting("IsFinanceCharge") == "true" ? 1 : EntitySetting("IsFinanceCharge") == "false" ? 2 : 0;
		}

		public void SetLineAmount(int index, string value)
		{
			Line(index, "Amount", value);
		}

		public bool GetIsPending()
		{
			// Only the exact text "true" reads as true. A missing value or different casing reads
			// as false.
			return EntitySetting("IsPending") == "true";
		}

		public void SetLineClassId(int index, string value)
		{
			Line(index, "ClassId", value);
		}

		public void SetCustomerMessageId(string value)
		{
			EntitySetting("CustomerMessageId=" + value);
		}

		/// <summary>
		/// Returns the line at this index as XML through LineXml, instead of reading a single named
		/// field.
		/// </summary>
		public string GetLineXml(int index)
		{
			return LineXml(index);
		}

		public void SetLineItemId(int index, string value)
		{
			Line(index, "ItemId", value);
		}

		public string GetCustomerName()
		{
			return EntitySetting("CustomerName");
		}

		public void SetIsFinanceCharge(int value)
		{
			// Inverse of the getter: 1 writes "true" and 2 writes "false". Any other number writes
			// the name and '=' with nothing after it.
			EntitySetting("IsFinanceCharge=" + (value == 1 ? "true" : value == 2 ? "false" : ""));
		}

		public string GetAppliedAmount()
		{
			return EntitySetting("AppliedAmount");
		}

		public string GetItemSalesTaxId()
		{
			return EntitySetting("ItemSalesTaxId");
		}

		public string GetRefNumber()
		{
			return EntitySetting("RefNumber");
		}

		public string GetPONumber()
		{
			return EntitySetting("PONumber");
		}

		public string GetSalesRepName()
		{
			return EntitySetting("SalesRepName");
		}

		public string GetSalesTaxTotal()
		{
			return EntitySetting("SalesTaxTotal");
		}

		/// <summary>
		/// Only the exact text "true" reads as true. A missing value or different casing reads as
		/// false.
		/// </summary>
		public bool GetIsToBePrinted()
		{
			return EntitySetting("IsToBePrinted") == "true";
		}

		public string GetShipDate()
		{
			return EntitySetting("ShipDate");
		}

		public string GetShipMethodName()
		{
			return EntitySetting("ShipMethodName");
		}

		public string GetResponse()
		{
			return Response();
		}

		public int GetLinkedTxnCount()
		{
			return LinkedCount();
		}

		public string GetVersion()
		{
			return Version();
		}

		public string GetSubtotal()
		{
			return EntitySetting("Subtotal");
		}

		public string GetTemplateName()
		{
			return EntitySetting("TemplateName");
		}

		public string GetSalesRepId()
		{
			return EntitySetting("SalesRepId");
		}

		public void ClearLines()
		{
			Clear();
		}

		public string GetTemplateId()
		{
			return EntitySetting("TemplateId");
		}

		public string GetRequestText()
		{
			return RequestText();
		}

		public string GetShippingAddress()
		{
			return EntitySetting("ShippingAddress");
		}

		/// <summary>
		/// Reads back what SetLinkToTxnId stored through LinkTo.
		/// </summary>
		public string GetLinkToTxnIds()
		{
			return LinkTo();
		}

		public string GetItemSalesTaxName()
		{
			return EntitySetting("ItemSalesTaxName");
		}

		public void AppendLine()
		{
			Append();
		}

		public int GetLineCount()
		{
			return Count();
		}

		public string GetId()
		{
			return EntitySetting("Id");
		}

		public string GetShipMethodId()
		{
			return EntitySetting("ShipMethodId");
		}

		public string GetMemo()
		{
			return EntitySetting("Memo");
		}

		public string GetTermsId()
		{
			return EntitySetting("TermsId");
		}

		/// <summary>
		/// Always writes an explicit "true" or "false", so the value is set either way.
		/// </summary>
		public void SetIsToBePrinted(bool value)
		{
			EntitySetting("IsToBePrinted=" + (value ? "true" : "false"));
		}

		/// <summary>
		/// Writes the whole line at this index as XML, instead of setting a single named field.
		/// </summary>
		public void SetLineXml(int index, string value)
		{
			LineXml(index, value);
		}

		public void SetLinePriceLevelName(int index, string value)
		{
			Line(index, "PriceLevelName", value);
		}

		public string GetBillingAddress()
		{
			return EntitySetting("BillingAddress");
		}

		public void SetLineQuantity(int index, string value)
		{
			Line(index, "Quantity", value);
		}

		public void SetLinePriceLevelId(int index, string value)
		{
			Line(index, "PriceLevelId", value);
		}

		public void RemoveLine(int index)
		{
			Remove(index);
		}

		public void SetLineDescription(int index, string value)
		{
			Line(index, "Description", value);
		}

		public string GetBalanceRemaining()
		{
			return EntitySetting("BalanceRemaining");
		}

		public void SetLineLineId(int index, string value)
		{
			Line(index, "LineId", value);
		}

		/// <summary>
		/// Only the exact text "true" reads as true. A missing value or different casing reads as
		/// false.
		/// </summary>
		public bool GetIsPaid()
		{
			return EntitySetting("IsPaid") == "true";
		}

		/// <summary>
		/// Only stores the flag. Nothing else in this class reads it besides GetIncludeLinkedTxns.
		/// </summary>
		public void SetIncludeLinkedTxns(bool value)
		{
			includeLinked = value;
		}

		/// <summary>
		/// Always writes an explicit "true" or "false", so the value is set either way.
		/// </summary>
		public void SetIsPending(bool value)
		{
			EntitySetting("IsPending=" + (value ? "true" : "false"));
		}

		public string GetARAccountId()
		{
			return EntitySetting("ARAccountId");
		}

		public string GetTermsName()
		{
			return EntitySetting("TermsName");
		}

		public string GetTransactionDate()
		{
			return EntitySetting("TransactionDate");
		}

		public void SetLineRate(int index, string value)
		{
			Line(index, "Rate", value);
		}

		public string GetCustomerMessageName()
		{
			return EntitySetting("CustomerMessageName");
		}

		public void SetLineItemGroupId(int index, string value)
		{
			Line(index, "ItemGroupId", value);
		}

		public void SetLineLinkToTxnLineId(int index, string value)
		{
			Line(index, "LinkToTxnLineId", value);
		}

		public void SetLineLinkToTxnId(int index, string value)
		{
			Line(index, "LinkToTxnId", value);
		}

		public void SetLineOther1(int index, string value)
		{
			Line(index, "Other1", value);
		}

		public void SetLineOther2(int index, string value)
		{
			Line(index, "Other2", value);
		}

		public void SetLineItemGroupName(int index, string value)
		{
			Line(index, "ItemGroupName", value);
		}

		public void SetLineServiceDate(int index, string value)
		{
			Line(index, "ServiceDate", value);
		}

		public void SetLineOverrideItemAccountId(int index, string value)
		{
			Line(index, "OverrideItemAccountId", value);
		}

		public void SetCustomField(string name, string value)
		{
			CustomField(name, value);
		}

		public void SetLineOverrideItemAccountName(int index, string value)
		{
			Line(index, "OverrideItemAccountName", value);
		}

		public void SetLineSalesTaxCodeId(int index, string value)
		{
			Line(index, "SalesTaxCodeId", value);
		}

		public void SetLineSalesTaxCodeName(int index, string value)
		{
			Line(index, "SalesTaxCodeName", value);
		}
	}
}
