namespace rqo150v
{
	/// <summary>
	/// The sales order component the sales order builders fill: the sales order (QBSalesOrder), its item lines
	/// and linked transactions by index.
	/// </summary>
	internal sealed class QBSalesOrderComponent : QBSalesComponent
	{
		private bool includeLinked;

		internal new QBSalesOrder entity;

		public QBSalesOrderComponent() : this(new QBSalesOrder(null, null))
		{
		}

		private QBSalesOrderComponent(QBSalesOrder order) : base(order, order.lines, null)
		{
			entity = order;
		}

		/// <summary>
		/// Whether a line is closed by hand: 0 not set (always for a group line), 1 true, 2 false.
		/// </summary>
		public int GetLineIsManuallyClosed(int index)
		{
			QBSalesOrderLine line = entity.lines.Entries()[index] as QBSalesOrderLine;
			return line == null ? 0 : line.ManuallyClosedState();
		}

		public void SetLineIsManuallyClosed(int index, int value)
		{
			((QBSalesOrderLine) entity.lines.Entries()[index]).SetManuallyClosed(value);
		}

		public string GetCustomerName()
		{
			return C("CustomerName");
		}

		public void SetLineRatePercent(int index, string value)
		{
			Line(index, "RatePercent", value);
		}

		public bool GetIncludeLinkedTxns()
		{
			return includeLinked;
		}

		public void SetLineClassName(int index, string value)
		{
			Line(index, "ClassName", value);
		}

		public void RemoveLine(int index)
		{
			Remove(index);
		}

		public bool GetIsFullyInvoiced()
		{
			return C("IsFullyInvoiced") == "true";
		}

		public string GetLineClassId(int index)
		{
			return Line(index, "ClassId");
		}

		public string GetLinkedAmount(int index)
		{
			return Linked(index, "Amount");
		}

		public string GetLineItemGroupId(int index)
		{
			return Line(index, "ItemGroupId");
		}

		public string GetLinkedTxnDate(int index)
		{
			return Linked(index, "TxnDate");
		}

		public string GetLinkedTxnID(int index)
		{
			return Linked(index, "TxnID");
		}

		public string GetLineDescription(int index)
		{
			return Line(index, "Description");
		}

		public void SetIsManuallyClosed(int value)
		{
			C("IsManuallyClosed=" + (value == 1 ? "true" : value == 2 ? "false" : ""));
		}

		public string GetLineUnitOfMeasure(int index)
		{
			return Line(index, "UnitOfMeasure");
		}

		public string GetLineQuantity(int index)
		{
			return Line(index, "Quantity");
		}

		public string GetLineSalesTaxCodeName(int index)
		{
			return Line(index, "SalesTaxCodeName");
		}

		public void SetOther(string value)
		{
			C("Other=" + value);
		}

		public void SetMemo(string value)
		{
			C("Memo=" + value);
		}

		public string GetLineItemGroupName(int index)
		{
			return Line(index, "ItemGroupName");
		}

		public string GetLineClassName(int index)
		{
			return Line(index, "ClassName");
		}

		public string GetLineOther2(int index)
		{
			return Line(index, "Other2");
		}

		public string GetLineItemId(int index)
		{
			return Line(index, "ItemId");
		}

		public string GetLineSalesTaxCodeId(int index)
		{
			return Line(index, "SalesTaxCodeId");
		}

		public string GetLineOther1(int index)
		{
			return Line(index, "Other1");
		}

		public string GetLineInvoicedAmount(int index)
		{
			return Line(index, "InvoicedAmount");
		}

		public string GetLinkedRefNumber(int index)
		{
			return Linked(index, "RefNumber");
		}

		public string GetLineRatePercent(int index)
		{
			return Line(index, "RatePercent");
		}

		public string GetLineAmount(int index)
		{
			return Line(index, "Amount");
		}

		public string GetLineRate(int index)
		{
			return Line(index, "Rate");
		}

		public string GetLinkedTxnType(int index)
		{
			return Linked(index, "TxnType");
		}

		public string GetLinkedLinkType(int index)
		{
			return Linked(index, "LinkType");
		}

		public void SetLineUnitOfMeasure(int index, string value)
		{
			Line(index, "UnitOfMeasure", value);
		}

		public string GetLineLineId(int index)
		{
			return Line(index, "LineId");
		}

		public int GetLinkedTxnCount()
		{
			return LinkedCount();
		}

		public bool GetIsToBePrinted()
		{
			return C("IsToBePrinted") == "true";
		}

		public void SetLineItemName(int index, string value)
		{
			Line(index, "ItemName", value);
		}

		public void SetShipDate(string value)
		{
			C("ShipDate=" + value);
		}

		public void Read(string value)
		{
			Get(value);
		}

		public void SetTermsName(string value)
		{
			C("TermsName=" + value);
		}

		public void SetShipMethodName(string value)
		{
			C("ShipMethodName=" + value);
		}

		public void SetTermsId(string value)
		{
			C("TermsId=" + value);
		}

		public void SetSalesRepName(string value)
		{
			C("SalesRepName=" + value);
		}

		public void SetItemSalesTaxName(string value)
		{
			C("ItemSalesTaxName=" + value);
		}

		public string Option(string value)
		{
			return Config(value);
		}

		public void SetPONumber(string value)
		{
			C("PONumber=" + value);
		}

		public void SetItemSalesTaxId(string value)
		{
			C("ItemSalesTaxId=" + value);
		}

		public void SetTransactionDate(string value)
		{
			C("TransactionDate=" + value);
		}

		public void SetSalesRepId(string value)
		{
			C("SalesRepId=" + value);
		}

		public void SetShipMethodId(string value)
		{
			C("ShipMethodId=" + value);
		}

		public void SetRefNumber(string value)
		{
			C("RefNumber=" + value);
		}

		public string GetCustomerId()
		{
			return C("CustomerId");
		}

		public void SetCustomerMessageId(string value)
		{
			C("CustomerMessageId=" + value);
		}

		public void SetLineLineId(int index, string value)
		{
			Line(index, "LineId", value);
		}

		public void SetLineOther2(int index, string value)
		{
			Line(index, "Other2", value);
		}

		public void SetLineAmount(int index, string value)
		{
			Line(index, "Amount", value);
		}

		public void SetLineOther1(int index, string value)
		{
			Line(index, "Other1", value);
		}

		public void SetLineSalesTaxCodeName(int index, string value)
		{
			Line(index, "SalesTaxCodeName", value);
		}

		public void SetCustomField(string name, string value)
		{
			CustomField(name, value);
		}

		public void SetLineSalesTaxCodeId(int index, string value)
		{
			Line(index, "SalesTaxCodeId", value);
		}

		public void SetLineItemGroupName(int index, string value)
		{
			Line(index, "ItemGroupName", value);
		}

		public void SetLineItemGroupId(int index, string value)
		{
			Line(index, "ItemGroupId", value);
		}

		public string GetDueDate()
		{
			return C("DueDate");
		}

		public void SetLineDescription(int index, string value)
		{
			Line(index, "Description", value);
		}

		public string GetCustomerMessageName()
		{
			return C("CustomerMessageName");
		}

		public string GetLineItemName(int index)
		{
			return Line(index, "ItemName");
		}

		public string GetLineXml(int index)
		{
			return LineXml(index);
		}

		public int GetIsManuallyClosed()
		{
			return C("IsManuallyClosed") == "true" ? 1 : C("IsManuallyClosed") == "false" ? 2 : 0;
		}

		public void SetLineClassId(int index, string value)
		{
			Line(index, "ClassId", value);
		}

		public void SetDueDate(string value)
		{
			C("DueDate=" + value);
		}

		public void SetLinePriceLevelName(int index, string value)
		{
			Line(index, "PriceLevelName", value);
		}

		public int GetLineCount()
		{
			return Count();
		}

		public void SetLinePriceLevelId(int index, string value)
		{
			Line(index, "PriceLevelId", value);
		}

		public void SetIsToBePrinted(bool value)
		{
			C("IsToBePrinted=" + (value ? "true" : "false"));
		}

		public void AppendLine()
		{
			Append();
		}

		public void SetLineXml(int index, string value)
		{
			LineXml(index, value);
		}

		public string GetMemo()
		{
			return C("Memo");
		}

		public string GetBillingAddress()
		{
			return C("BillingAddress");
		}

		public string GetAmount()
		{
			return C("Amount");
		}

		public void SetCustomerMessageName(string value)
		{
			C("CustomerMessageName=" + value);
		}

		public string GetVersion()
		{
			return Version();
		}

		public string GetShipDate()
		{
			return C("ShipDate");
		}

		public string GetItemSalesTaxName()
		{
			return C("ItemSalesTaxName");
		}

		public string GetShipMethodName()
		{
			return C("ShipMethodName");
		}

		public string GetItemSalesTaxId()
		{
			return C("ItemSalesTaxId");
		}

		public string GetShippingAddress()
		{
			return C("ShippingAddress");
		}

		public string GetSalesRepId()
		{
			return C("SalesRepId");
		}

		public string GetSubtotal()
		{
			return C("Subtotal");
		}

		public string GetRefNumber()
		{
			return C("RefNumber");
		}

		public string GetShipMethodId()
		{
			return C("ShipMethodId");
		}

		public string GetSalesTaxTotal()
		{
			return C("SalesTaxTotal");
		}

		public string GetId()
		{
			return C("Id");
		}

		public string GetTransactionDate()
		{
			return C("TransactionDate");
		}

		public string GetTermsName()
		{
			return C("TermsName");
		}

		public string GetResponse()
		{
			return Response();
		}

		public string GetPONumber()
		{
			return C("PONumber");
		}

		public string GetTermsId()
		{
			return C("TermsId");
		}

		public string GetSalesRepName()
		{
			return C("SalesRepName");
		}

		public string GetOther()
		{
			return C("Other");
		}

		public string GetRequestText()
		{
			return RequestText();
		}

		public void SetLineQuantity(int index, string value)
		{
			Line(index, "Quantity", value);
		}

		public void SetIncludeLinkedTxns(bool value)
		{
			includeLinked = value;
		}

		public void ClearLines()
		{
			Clear();
		}

		public string GetCustomerMessageId()
		{
			return C("CustomerMessageId");
		}

		public void SetLineItemId(int index, string value)
		{
			Line(index, "ItemId", value);
		}

		public void SetLineRate(int index, string value)
		{
			Line(index, "Rate", value);
		}
	}
}
