namespace rqo150v
{
	/// <summary>
	/// The invoice component the invoice builders fill: the invoice, its item lines and linked
	/// transactions by index.
	/// </summary>
	internal sealed class QBInvoiceComponent : QBSalesComponent
	{
		private bool includeLinked;

		internal new QBSalesTransaction entity;

		public QBInvoiceComponent() : this(new QBSalesTransaction("Invoice"))
		{
		}

		private QBInvoiceComponent(QBSalesTransaction invoice) : base(invoice, invoice.lines, invoice.linkTo)
		{
			entity = invoice;
		}

		public string GetLineLineId(int index)
		{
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
			C("CustomerMessageName=" + value);
		}

		public void SetLineClassName(int index, string value)
		{
			Line(index, "ClassName", value);
		}

		public string GetDueDate()
		{
			return C("DueDate");
		}

		public void SetLineItemName(int index, string value)
		{
			Line(index, "ItemName", value);
		}

		public void SetARAccountId(string value)
		{
			C("ARAccountId=" + value);
		}

		public string GetCustomerId()
		{
			return C("CustomerId");
		}

		public void SetTemplateName(string value)
		{
			C("TemplateName=" + value);
		}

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
			C("RefNumber=" + value);
		}

		public void SetTransactionDate(string value)
		{
			C("TransactionDate=" + value);
		}

		public void SetMemo(string value)
		{
			C("Memo=" + value);
		}

		public void SetShipDate(string value)
		{
			C("ShipDate=" + value);
		}

		public void SetItemSalesTaxName(string value)
		{
			C("ItemSalesTaxName=" + value);
		}

		public void SetPONumber(string value)
		{
			C("PONumber=" + value);
		}

		public void SetShipMethodName(string value)
		{
			C("ShipMethodName=" + value);
		}

		public void SetTermsName(string value)
		{
			C("TermsName=" + value);
		}

		public void SetTermsId(string value)
		{
			C("TermsId=" + value);
		}

		public void SetSalesRepName(string value)
		{
			C("SalesRepName=" + value);
		}

		public string Option(string value)
		{
			return Config(value);
		}

		public void SetItemSalesTaxId(string value)
		{
			C("ItemSalesTaxId=" + value);
		}

		public void SetSalesRepId(string value)
		{
			C("SalesRepId=" + value);
		}

		public void SetTemplateId(string value)
		{
			C("TemplateId=" + value);
		}

		public void SetShipMethodId(string value)
		{
			C("ShipMethodId=" + value);
		}

		public void SetLineUnitOfMeasure(int index, string value)
		{
			Line(index, "UnitOfMeasure", value);
		}

		public string GetARAccountName()
		{
			return C("ARAccountName");
		}

		public void SetDueDate(string value)
		{
			C("DueDate=" + value);
		}

		public string GetCustomerMessageId()
		{
			return C("CustomerMessageId");
		}

		public void SetARAccountName(string value)
		{
			C("ARAccountName=" + value);
		}

		public int GetIsFinanceCharge()
		{
			return C("IsFinanceCharge") == "true" ? 1 : C("IsFinanceCharge") == "false" ? 2 : 0;
		}

		public void SetLineAmount(int index, string value)
		{
			Line(index, "Amount", value);
		}

		public bool GetIsPending()
		{
			return C("IsPending") == "true";
		}

		public void SetLineClassId(int index, string value)
		{
			Line(index, "ClassId", value);
		}

		public void SetCustomerMessageId(string value)
		{
			C("CustomerMessageId=" + value);
		}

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
			return C("CustomerName");
		}

		public void SetIsFinanceCharge(int value)
		{
			C("IsFinanceCharge=" + (value == 1 ? "true" : value == 2 ? "false" : ""));
		}

		public string GetAppliedAmount()
		{
			return C("AppliedAmount");
		}

		public string GetItemSalesTaxId()
		{
			return C("ItemSalesTaxId");
		}

		public string GetRefNumber()
		{
			return C("RefNumber");
		}

		public string GetPONumber()
		{
			return C("PONumber");
		}

		public string GetSalesRepName()
		{
			return C("SalesRepName");
		}

		public string GetSalesTaxTotal()
		{
			return C("SalesTaxTotal");
		}

		public bool GetIsToBePrinted()
		{
			return C("IsToBePrinted") == "true";
		}

		public string GetShipDate()
		{
			return C("ShipDate");
		}

		public string GetShipMethodName()
		{
			return C("ShipMethodName");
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
			return C("Subtotal");
		}

		public string GetTemplateName()
		{
			return C("TemplateName");
		}

		public string GetSalesRepId()
		{
			return C("SalesRepId");
		}

		public void ClearLines()
		{
			Clear();
		}

		public string GetTemplateId()
		{
			return C("TemplateId");
		}

		public string GetRequestText()
		{
			return RequestText();
		}

		public string GetShippingAddress()
		{
			return C("ShippingAddress");
		}

		public string GetLinkToTxnIds()
		{
			return LinkTo();
		}

		public string GetItemSalesTaxName()
		{
			return C("ItemSalesTaxName");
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
			return C("Id");
		}

		public string GetShipMethodId()
		{
			return C("ShipMethodId");
		}

		public string GetMemo()
		{
			return C("Memo");
		}

		public string GetTermsId()
		{
			return C("TermsId");
		}

		public void SetIsToBePrinted(bool value)
		{
			C("IsToBePrinted=" + (value ? "true" : "false"));
		}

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
			return C("BillingAddress");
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
			return C("BalanceRemaining");
		}

		public void SetLineLineId(int index, string value)
		{
			Line(index, "LineId", value);
		}

		public bool GetIsPaid()
		{
			return C("IsPaid") == "true";
		}

		public void SetIncludeLinkedTxns(bool value)
		{
			includeLinked = value;
		}

		public void SetIsPending(bool value)
		{
			C("IsPending=" + (value ? "true" : "false"));
		}

		public string GetARAccountId()
		{
			return C("ARAccountId");
		}

		public string GetTermsName()
		{
			return C("TermsName");
		}

		public string GetTransactionDate()
		{
			return C("TransactionDate");
		}

		public void SetLineRate(int index, string value)
		{
			Line(index, "Rate", value);
		}

		public string GetCustomerMessageName()
		{
			return C("CustomerMessageName");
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
