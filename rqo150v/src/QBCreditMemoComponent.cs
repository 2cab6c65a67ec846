namespace rqo150v
{
	/// <summary>
	/// The credit memo component the credit memo builders fill: the credit memo, its item lines and
	/// linked transactions by index.
	/// </summary>
	internal sealed class QBCreditMemoComponent : QBSalesComponent
	{
		/// <summary>
		/// Kept on the component rather than written through EntitySetting, so it is never part of
		/// the memo's settings; it is only read back by GetIncludeLinkedTxns.
		/// </summary>
		private bool includeLinked;

		/// <summary>
		/// Hides the base entity field with the concrete QBSalesTransaction type. The private
		/// constructor points both at the same memo object.
		/// </summary>
		internal new QBSalesTransaction entity;

		/// <summary>
		/// Each component starts with a fresh transaction of type "CreditMemo"; no memo is shared
		/// between components.
		/// </summary>
		public QBCreditMemoComponent() : this(new QBSalesTransaction("CreditMemo"))
		{
		}

		/// <summary>
		/// The memo's own lines list is handed to the base, so the line helpers (Line, Append,
		/// Remove, Clear, Count) act on this memo's lines.
		/// </summary>
		private QBCreditMemoComponent(QBSalesTransaction memo) : base(memo, memo.lines, null)
		{
			// Required because the hiding field is separate from the base one; without this
			// assignment it would stay null while the base still held the memo.
			entity = memo;
		}

		public void SetLineClassId(int index, string value)
		{
			// The three-argument Line writes one line property and the two-argument form reads it.
			// The index picks the line, so the line must exist first (see AppendLine).
			Line(index, "ClassId", value);
		}

		public string GetBillingAddress()
		{
			// A bare name reads an entity setting, and "Name=value" writes one. For example,
			// SetPONumber("A12") sends "PONumber=A12".
			return EntitySetting("BillingAddress");
		}

		public void SetLineQuantity(int index, string value)
		{
			Line(index, "Quantity", value);
		}

		public void SetIncludeLinkedTxns(bool value)
		{
			includeLinked = value;
		}

		/// <summary>
		/// Passes the text to Config unchanged and returns whatever Config gives back.
		/// </summary>
		public string Option(string value)
		{
			return Config(value);
		}

		public void SetShipMethodName(string value)
		{
			EntitySetting("ShipMethodName=" + value);
		}

		public void SetPONumber(string value)
		{
			EntitySetting("PONumber=" + value);
		}

		public void SetShipMethodId(string value)
		{
			EntitySetting("ShipMethodId=" + value);
		}

		public void SetTermsName(string value)
		{
			EntitySetting("TermsName=" + value);
		}

		public void SetSalesRepId(string value)
		{
			EntitySetting("SalesRepId=" + value);
		}

		public void SetItemSalesTaxId(string value)
		{
			EntitySetting("ItemSalesTaxId=" + value);
		}

		public void SetShipDate(string value)
		{
			EntitySetting("ShipDate=" + value);
		}

		public string GetLinkedTxnType(int index)
		{
			// Linked transactions are read-only here; there are Get methods for them but no Set
			// methods.
			return Linked(index, "TxnType");
		}

		public void SetTransactionDate(string value)
		{
			EntitySetting("TransactionDate=" + value);
		}

		public void SetTermsId(string value)
		{
			EntitySetting("TermsId=" + value);
		}

		public void SetMemo(string value)
		{
			EntitySetting("Memo=" + value);
		}

		public void Read(string value)
		{
			Get(value);
		}

		public void SetShippingAddress(string value)
		{
			EntitySetting("ShippingAddress=" + value);
		}

		public void SetItemSalesTaxName(string value)
		{
			EntitySetting("ItemSalesTaxName=" + value);
		}

		public void SetSalesRepName(string value)
		{
			EntitySetting("SalesRepName=" + value);
		}

		public void SetRefNumber(string value)
		{
			EntitySetting("RefNumber=" + value);
		}

		public string GetCustomerMessageId()
		{
			return EntitySetting("CustomerMessageId");
		}

		public void SetBillingAddress(string value)
		{
			EntitySetting("BillingAddress=" + value);
		}

		public string GetDueDate()
		{
			return EntitySetting("DueDate");
		}

		public void SetLineServiceDate(int index, string value)
		{
			Line(index, "ServiceDate", value);
		}

		public string GetCustomerName()
		{
			return EntitySetting("CustomerName");
		}

		public void SetLineLineId(int index, string value)
		{
			Line(index, "LineId", value);
		}

		public void SetCustomerMessageId(string value)
		{
			EntitySetting("CustomerMessageId=" + value);
		}

		public void SetLineUnitOfMeasure(int index, string value)
		{
			Line(index, "UnitOfMeasure", value);
		}

		public void SetLineAmount(int index, string value)
		{
			Line(index, "Amount", value);
		}

		public void SetCustomerName(string value)
		{
			EntitySetting("CustomerName=" + value);
		}

		public void SetCustomerMessageName(string value)
		{
			EntitySetting("CustomerMessageName=" + value);
		}

		/// <summary>
		/// Sets the whole line from XML text instead of one property at a time.
		/// </summary>
		public void SetLineXml(int index, string value)
		{
			LineXml(index, value);
		}

		public bool GetIsPending()
		{
			// Only the exact lowercase text "true" counts as true. "True", an empty string or any
			// other value reads as false.
			return EntitySetting("IsPending") == "true";
		}

		public void ClearLines()
		{
			Clear();
		}

		public void RemoveLine(int index)
		{
			Remove(index);
		}

		public void SetLineSalesTaxCodeName(int index, string value)
		{
			Line(index, "SalesTaxCodeName", value);
		}

		public string GetCustomerMessageName()
		{
			return EntitySetting("CustomerMessageName");
		}

		public void SetARAccountId(string value)
		{
			EntitySetting("ARAccountId=" + value);
		}

		public void SetLinePriceLevelName(int index, string value)
		{
			Line(index, "PriceLevelName", value);
		}

		public bool GetIsToBePrinted()
		{
			return EntitySetting("IsToBePrinted") == "true";
		}

		public void SetIsPending(bool value)
		{
			// Writes lowercase "true"/"false", which matches the exact comparison in GetIsPending.
			EntitySetting("IsPending=" + (value ? "true" : "false"));
		}

		public string GetARAccountId()
		{
			return EntitySetting("ARAccountId");
		}

		public string GetMemo()
		{
			return EntitySetting("Memo");
		}

		public string GetShipMethodId()
		{
			return EntitySetting("ShipMethodId");
		}

		/// <summary>
		/// Adds a line at the end; its index is GetLineCount() - 1 after the call.
		/// </summary>
		public void AppendLine()
		{
			Append();
		}

		public string GetShippingAddress()
		{
			return EntitySetting("ShippingAddress");
		}

		public string GetRefNumber()
		{
			return EntitySetting("RefNumber");
		}

		public string GetTermsName()
		{
			return EntitySetting("TermsName");
		}

		public string GetItemSalesTaxId()
		{
			return EntitySetting("ItemSalesTaxId");
		}

		public string GetTransactionDate()
		{
			return EntitySetting("TransactionDate");
		}

		public string GetShipMethodName()
		{
			return EntitySetting("ShipMethodName");
		}

		public string GetSubtotal()
		{
			return EntitySetting("Subtotal");
		}

		public string GetShipDate()
		{
			return EntitySetting("ShipDate");
		}

		public string GetTotalAmount()
		{
			return EntitySetting("TotalAmount");
		}

		public string GetSalesTaxTotal()
		{
			return EntitySetting("SalesTaxTotal");
		}

		public string GetRequestText()
		{
			return RequestText();
		}

		public int GetLineCount()
		{
			return Count();
		}

		public string GetVersion()
		{
			return Version();
		}

		public string GetItemSalesTaxName()
		{
			return EntitySetting("ItemSalesTaxName");
		}

		public string GetSalesRepId()
		{
			return EntitySetting("SalesRepId");
		}

		public string GetSalesRepName()
		{
			return EntitySetting("SalesRepName");
		}

		public int GetLinkedTxnCount()
		{
			return LinkedCount();
		}

		public string GetPONumber()
		{
			return EntitySetting("PONumber");
		}

		public string GetTermsId()
		{
			return EntitySetting("TermsId");
		}

		public string GetResponse()
		{
			return Response();
		}

		public string GetId()
		{
			return EntitySetting("Id");
		}

		public void SetLineRate(int index, string value)
		{
			Line(index, "Rate", value);
		}

		public void SetDueDate(string value)
		{
			EntitySetting("DueDate=" + value);
		}

		public string GetCustomerId()
		{
			return EntitySetting("CustomerId");
		}

		public void SetIsToBePrinted(bool value)
		{
			// Lowercase form, for the same reason as SetIsPending.
			EntitySetting("IsToBePrinted=" + (value ? "true" : "false"));
		}

		public bool GetIncludeLinkedTxns()
		{
			return includeLinked;
		}

		public void SetLinePriceLevelId(int index, string value)
		{
			Line(index, "PriceLevelId", value);
		}

		public void SetLineItemId(int index, string value)
		{
			Line(index, "ItemId", value);
		}

		public void SetARAccountName(string value)
		{
			EntitySetting("ARAccountName=" + value);
		}

		public void SetLineDescription(int index, string value)
		{
			Line(index, "Description", value);
		}

		public string GetLineDescription(int index)
		{
			return Line(index, "Description");
		}

		public string GetLineOther2(int index)
		{
			return Line(index, "Other2");
		}

		public string GetLineAmount(int index)
		{
			return Line(index, "Amount");
		}

		public string GetLineItemName(int index)
		{
			return Line(index, "ItemName");
		}

		public string GetLineItemId(int index)
		{
			return Line(index, "ItemId");
		}

		public string GetLineClassId(int index)
		{
			return Line(index, "ClassId");
		}

		public string GetLineItemGroupId(int index)
		{
			return Line(index, "ItemGroupId");
		}

		public string GetLinkedTxnDate(int index)
		{
			return Linked(index, "TxnDate");
		}

		public string GetLineOverrideItemAccountId(int index)
		{
			return Line(index, "OverrideItemAccountId");
		}

		public string GetLineRate(int index)
		{
			return Line(index, "Rate");
		}

		public string GetLineSalesTaxCodeName(int index)
		{
			return Line(index, "SalesTaxCodeName");
		}

		public string GetLineClassName(int index)
		{
			return Line(index, "ClassName");
		}

		public string GetLinkedTxnID(int index)
		{
			return Linked(index, "TxnID");
		}

		public string GetLineLineId(int index)
		{
			return Line(index, "LineId");
		}

		public string GetLineOther1(int index)
		{
			return Line(index, "Other1");
		}

		public string GetLinkedAmount(int index)
		{
			return Linked(index, "Amount");
		}

		public string GetLineOverrideItemAccountName(int index)
		{
			return Line(index, "OverrideItemAccountName");
		}

		public string GetLinkedRefNumber(int index)
		{
			return Linked(index, "RefNumber");
		}

		public string GetLineXml(int index)
		{
			return LineXml(index);
		}

		public string GetLineItemGroupName(int index)
		{
			return Line(index, "ItemGroupName");
		}

		public string GetLineServiceDate(int index)
		{
			return Line(index, "ServiceDate");
		}

		public string GetLineSalesTaxCodeId(int index)
		{
			return Line(index, "SalesTaxCodeId");
		}

		public string GetLineQuantity(int index)
		{
			return Line(index, "Quantity");
		}

		public string GetLinkedLinkType(int index)
		{
			return Linked(index, "LinkType");
		}

		public string GetLineRatePercent(int index)
		{
			return Line(index, "RatePercent");
		}

		public string GetLineUnitOfMeasure(int index)
		{
			return Line(index, "UnitOfMeasure");
		}

		public void SetLineItemName(int index, string value)
		{
			Line(index, "ItemName", value);
		}

		public string GetARAccountName()
		{
			return EntitySetting("ARAccountName");
		}

		public void SetCustomerId(string value)
		{
			EntitySetting("CustomerId=" + value);
		}

		public void SetLineRatePercent(int index, string value)
		{
			Line(index, "RatePercent", value);
		}

		public void SetLineItemGroupName(int index, string value)
		{
			Line(index, "ItemGroupName", value);
		}

		public void SetLineSalesTaxCodeId(int index, string value)
		{
			Line(index, "SalesTaxCodeId", value);
		}

		public void SetLineOverrideItemAccountId(int index, string value)
		{
			Line(index, "OverrideItemAccountId", value);
		}

		public void SetLineOther2(int index, string value)
		{
			Line(index, "Other2", value);
		}

		/// <summary>
		/// Goes through CustomField, not EntitySetting, so the name is not prefixed to "=" here.
		/// </summary>
		public void SetCustomField(string name, string value)
		{
			CustomField(name, value);
		}

		public void SetLineOther1(int index, string value)
		{
			Line(index, "Other1", value);
		}

		public void SetLineOverrideItemAccountName(int index, string value)
		{
			Line(index, "OverrideItemAccountName", value);
		}

		public void SetLineItemGroupId(int index, string value)
		{
			Line(index, "ItemGroupId", value);
		}

		public void SetLineClassName(int index, string value)
		{
			Line(index, "ClassName", value);
		}
	}
}
