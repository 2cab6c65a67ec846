namespace rqo150v
{
	/// <summary>
	/// The sales order component the sales order builders fill: the sales order (QBSalesOrder), its item lines
	/// and linked transactions by index.
	/// </summary>
	internal sealed class QBSalesOrderComponent : QBSalesComponent
	{
		/// <summary>
		/// Kept only in this component and false until set; nothing here reads it apart from
		/// GetIncludeLinkedTxns.
		/// </summary>
		private bool includeLinked;

		/// <summary>
		/// Hides the base entity field with the typed order, so order members such as lines can be
		/// reached without a cast. The private constructor points it at the same order handed to
		/// the base.
		/// </summary>
		internal new QBSalesOrder entity;

		/// <summary>
		/// Builds a new, empty order with no component or context and hands it to the private
		/// constructor, so the base and this class start from the one object.
		/// </summary>
		public QBSalesOrderComponent() : this(new QBSalesOrder(null, null))
		{
		}

		/// <summary>
		/// The line list given to the base is the order's own lines, the same list
		/// GetLineIsManuallyClosed and SetLineIsManuallyClosed index into.
		/// </summary>
		private QBSalesOrderComponent(QBSalesOrder order) : base(order, order.lines, null)
		{
			entity = order;
		}

		/// <summary>
		/// Whether a line is closed by hand: 0 not set (always for a group line), 1 true, 2 false.
		/// </summary>
		public int GetLineIsManuallyClosed(int index)
		{
			// An entry that is not a QBSalesOrderLine gives null from the as cast and reads as 0.
			// An index outside the list throws ArgumentOutOfRangeException.
			QBSalesOrderLine line = entity.lines.Entries()[index] as QBSalesOrderLine;
			return line == null ? 0 : line.ManuallyClosedState();
		}

		/// <summary>
		/// Unlike the getter, the direct cast throws InvalidCastException on an entry that is not a
		/// QBSalesOrderLine.
		/// </summary>
		public void SetLineIsManuallyClosed(int index, int value)
		{
			((QBSalesOrderLine) entity.lines.Entries()[index]).SetManuallyClosed(value);
		}

		public string GetCustomerName()
		{
			return EntitySetting("CustomerName");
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
			// Only the exact text "true" counts; an empty, unset or differently cased value reads
			// as false.
			return EntitySetting("IsFullyInvoiced") == "true";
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
			// 1 writes "true" and 2 writes "false". 0 or any other number writes an empty value,
			// which GetIsManuallyClosed reads back as 0.
			EntitySetting("IsManuallyClosed=" + (value == 1 ? "true" : value == 2 ? "false" : ""));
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
			// Setters pass "Name=value" and getters the bare name. A null value concatenates as an
			// empty string, so SetOther(null) sends "Other=".
			EntitySetting("Other=" + value);
		}

		public void SetMemo(string value)
		{
			EntitySetting("Memo=" + value);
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
			// Same rule as GetIsFullyInvoiced: only the exact text "true" gives true.
			return EntitySetting("IsToBePrinted") == "true";
		}

		public void SetLineItemName(int index, string value)
		{
			Line(index, "ItemName", value);
		}

		public void SetShipDate(string value)
		{
			EntitySetting("ShipDate=" + value);
		}

		/// <summary>
		/// Hands the value straight to the base Get.
		/// </summary>
		public void Read(string value)
		{
			Get(value);
		}

		public void SetTermsName(string value)
		{
			EntitySetting("TermsName=" + value);
		}

		public void SetShipMethodName(string value)
		{
			EntitySetting("ShipMethodName=" + value);
		}

		public void SetTermsId(string value)
		{
			EntitySetting("TermsId=" + value);
		}

		public void SetSalesRepName(string value)
		{
			EntitySetting("SalesRepName=" + value);
		}

		public void SetItemSalesTaxName(string value)
		{
			EntitySetting("ItemSalesTaxName=" + value);
		}

		public string Option(string value)
		{
			return Config(value);
		}

		public void SetPONumber(string value)
		{
			EntitySetting("PONumber=" + value);
		}

		public void SetItemSalesTaxId(string value)
		{
			EntitySetting("ItemSalesTaxId=" + value);
		}

		public void SetTransactionDate(string value)
		{
			EntitySetting("TransactionDate=" + value);
		}

		public void SetSalesRepId(string value)
		{
			EntitySetting("SalesRepId=" + value);
		}

		public void SetShipMethodId(string value)
		{
			EntitySetting("ShipMethodId=" + value);
		}

		public void SetRefNumber(string value)
		{
			EntitySetting("RefNumber=" + value);
		}

		public string GetCustomerId()
		{
			return EntitySetting("CustomerId");
		}

		public void SetCustomerMessageId(string value)
		{
			EntitySetting("CustomerMessageId=" + value);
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
			return EntitySetting("DueDate");
		}

		public void SetLineDescription(int index, string value)
		{
			Line(index, "Description", value);
		}

		public string GetCustomerMessageName()
		{
			return EntitySetting("CustomerMessageName");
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
			// Inverse of SetIsManuallyClosed: "true" gives 1, "false" gives 2, anything else,
			// including empty, gives 0. The setting is read a second time when the first read is
			// not "true".
			return EntitySetting("IsManuallyClosed") == "true" ? 1 : EntitySetting("IsManuallyClosed") == "false" ? 2 : 0;
		}

		public void SetLineClassId(int index, string value)
		{
			Line(index, "ClassId", value);
		}

		public void SetDueDate(string value)
		{
			EntitySetting("DueDate=" + value);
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
			// False is written as "false", never as an empty value, so unlike IsManuallyClosed
			// this setter cannot return the flag to an unset state.
			EntitySetting("IsToBePrinted=" + (value ? "true" : "false"));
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
			return EntitySetting("Memo");
		}

		public string GetBillingAddress()
		{
			return EntitySetting("BillingAddress");
		}

		public string GetAmount()
		{
			return EntitySetting("Amount");
		}

		public void SetCustomerMessageName(string value)
		{
			EntitySetting("CustomerMessageName=" + value);
		}

		public string GetVersion()
		{
			return Version();
		}

		public string GetShipDate()
		{
			return EntitySetting("ShipDate");
		}

		public string GetItemSalesTaxName()
		{
			return EntitySetting("ItemSalesTaxName");
		}

		public string GetShipMethodName()
		{
			return EntitySetting("ShipMethodName");
		}

		public string GetItemSalesTaxId()
		{
			return EntitySetting("ItemSalesTaxId");
		}

		public string GetShippingAddress()
		{
			return EntitySetting("ShippingAddress");
		}

		public string GetSalesRepId()
		{
			return EntitySetting("SalesRepId");
		}

		public string GetSubtotal()
		{
			return EntitySetting("Subtotal");
		}

		public string GetRefNumber()
		{
			return EntitySetting("RefNumber");
		}

		public string GetShipMethodId()
		{
			return EntitySetting("ShipMethodId");
		}

		public string GetSalesTaxTotal()
		{
			return EntitySetting("SalesTaxTotal");
		}

		public string GetId()
		{
			return EntitySetting("Id");
		}

		public string GetTransactionDate()
		{
			return EntitySetting("TransactionDate");
		}

		public string GetTermsName()
		{
			return EntitySetting("TermsName");
		}

		public string GetResponse()
		{
			return Response();
		}

		public string GetPONumber()
		{
			return EntitySetting("PONumber");
		}

		public string GetTermsId()
		{
			return EntitySetting("TermsId");
		}

		public string GetSalesRepName()
		{
			return EntitySetting("SalesRepName");
		}

		public string GetOther()
		{
			return EntitySetting("Other");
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
			return EntitySetting("CustomerMessageId");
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
