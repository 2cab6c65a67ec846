namespace rqo150v
{
	/// <summary>
	/// The estimate component the estimate builders fill: the estimate, its item lines and linked
	/// transactions by index.
	/// </summary>
	internal sealed class QBEstimateComponent : QBSalesComponent
	{
		/// <summary>
		/// Hides the base field of the same name. The constructor stores the same transaction
		/// object that was passed to the base, so both fields refer to one instance.
		/// </summary>
		internal new QBSalesTransaction entity;

		/// <summary>
		/// Each estimate gets its own new transaction of type "Estimate", so no two components
		/// share line or header state.
		/// </summary>
		public QBEstimateComponent() : this(new QBSalesTransaction("Estimate"))
		{
		}

		/// <summary>
		/// Chaining through this constructor lets one new transaction object supply both base
		/// arguments, the transaction and its own lines, and then be kept in entity as well.
		/// </summary>
		private QBEstimateComponent(QBSalesTransaction estimate) : base(estimate, estimate.lines, null)
		{
			entity = estimate;
		}

		public void SetLineRatePercent(int index, string value)
		{
			Line(index, "RatePercent", value);
		}

		public string GetLineItemId(int index)
		{
			return Line(index, "ItemId");
		}

		public void SetLineItemId(int index, string value)
		{
			Line(index, "ItemId", value);
		}

		public string GetLineUnitOfMeasure(int index)
		{
			return Line(index, "UnitOfMeasure");
		}

		public void SetLineQuantity(int index, string value)
		{
			Line(index, "Quantity", value);
		}

		public void SetLineLineId(int index, string value)
		{
			Line(index, "LineId", value);
		}

		public string GetLineDescription(int index)
		{
			return Line(index, "Description");
		}

		public void SetCustomField(string name, string value)
		{
			CustomField(name, value);
		}

		public void SetLineMarkupRate(int index, string value)
		{
			Line(index, "MarkupRate", value);
		}

		public void SetLineSalesTaxCodeName(int index, string value)
		{
			Line(index, "SalesTaxCodeName", value);
		}

		public void SetLineItemGroupId(int index, string value)
		{
			Line(index, "ItemGroupId", value);
		}

		public void SetLineSalesTaxCodeId(int index, string value)
		{
			Line(index, "SalesTaxCodeId", value);
		}

		public void SetLineMarkupRatePercent(int index, string value)
		{
			Line(index, "MarkupRatePercent", value);
		}

		public void SetLineOverrideItemAccountId(int index, string value)
		{
			Line(index, "OverrideItemAccountId", value);
		}

		public void SetLineOther1(int index, string value)
		{
			Line(index, "Other1", value);
		}

		public void SetLineOther2(int index, string value)
		{
			Line(index, "Other2", value);
		}

		public void SetLineOverrideItemAccountName(int index, string value)
		{
			Line(index, "OverrideItemAccountName", value);
		}

		public void SetLineItemGroupName(int index, string value)
		{
			Line(index, "ItemGroupName", value);
		}

		public string GetPONumber()
		{
			return EntitySetting("PONumber");
		}

		public string GetResponse()
		{
			return Response();
		}

		public string GetId()
		{
			return EntitySetting("Id");
		}

		public string GetItemSalesTaxId()
		{
			return EntitySetting("ItemSalesTaxId");
		}

		public string GetSubtotal()
		{
			return EntitySetting("Subtotal");
		}

		public string GetSalesRepId()
		{
			return EntitySetting("SalesRepId");
		}

		public string GetRefNumber()
		{
			return EntitySetting("RefNumber");
		}

		public string GetRequestText()
		{
			return RequestText();
		}

		public string GetMemo()
		{
			return EntitySetting("Memo");
		}

		public string GetSalesTaxTotal()
		{
			return EntitySetting("SalesTaxTotal");
		}

		public string GetVersion()
		{
			return Version();
		}

		public string GetSalesRepName()
		{
			return EntitySetting("SalesRepName");
		}

		public void SetLineClassId(int index, string value)
		{
			Line(index, "ClassId", value);
		}

		public void SetDueDate(string value)
		{
			// Setters pass one "Name=value" string to EntitySetting, while getters pass the bare
			// name. The value is appended as given, and a null value yields "DueDate=" because
			// string concatenation treats null as empty.
			EntitySetting("DueDate=" + value);
		}

		public void SetLineDescription(int index, string value)
		{
			Line(index, "Description", value);
		}

		public string GetBillingAddress()
		{
			return EntitySetting("BillingAddress");
		}

		public void SetItemSalesTaxId(string value)
		{
			EntitySetting("ItemSalesTaxId=" + value);
		}

		public void SetTermsName(string value)
		{
			EntitySetting("TermsName=" + value);
		}

		public void SetPONumber(string value)
		{
			EntitySetting("PONumber=" + value);
		}

		public string GetLinkedRefNumber(int index)
		{
			return Linked(index, "RefNumber");
		}

		public void SetRefNumber(string value)
		{
			EntitySetting("RefNumber=" + value);
		}

		public void SetItemSalesTaxName(string value)
		{
			EntitySetting("ItemSalesTaxName=" + value);
		}

		public void SetTermsId(string value)
		{
			EntitySetting("TermsId=" + value);
		}

		public void SetSalesRepId(string value)
		{
			EntitySetting("SalesRepId=" + value);
		}

		public void SetSalesRepName(string value)
		{
			EntitySetting("SalesRepName=" + value);
		}

		public string GetLinkedTxnType(int index)
		{
			return Linked(index, "TxnType");
		}

		public void SetMemo(string value)
		{
			EntitySetting("Memo=" + value);
		}

		public string GetLinkedTxnDate(int index)
		{
			return Linked(index, "TxnDate");
		}

		public void Read(string value)
		{
			Get(value);
		}

		public string GetLinkedTxnID(int index)
		{
			return Linked(index, "TxnID");
		}

		/// <summary>
		/// Callers pass "Name=value" to write a setting and a bare name to read one back.
		/// </summary>
		public string Option(string value)
		{
			return Config(value);
		}

		public void SetTransactionDate(string value)
		{
			EntitySetting("TransactionDate=" + value);
		}

		public string GetLinkedLinkType(int index)
		{
			return Linked(index, "LinkType");
		}

		public void SetIsActive(bool value)
		{
			// Written as lowercase "true" or "false" because GetIsActive compares against "true"
			// exactly.
			EntitySetting("IsActive=" + (value ? "true" : "false"));
		}

		public void SetLineAmount(int index, string value)
		{
			Line(index, "Amount", value);
		}

		public string GetCustomerMessageId()
		{
			return EntitySetting("CustomerMessageId");
		}

		public string GetCustomerName()
		{
			return EntitySetting("CustomerName");
		}

		public void RemoveLine(int index)
		{
			Remove(index);
		}

		public void SetLineClassName(int index, string value)
		{
			Line(index, "ClassName", value);
		}

		/// <summary>
		/// Linked transaction indexes run from 0 to GetLinkedTxnCount() - 1.
		/// </summary>
		public int GetLinkedTxnCount()
		{
			return LinkedCount();
		}

		public string GetLineRate(int index)
		{
			return Line(index, "Rate");
		}

		public void SetLineServiceDate(int index, string value)
		{
			Line(index, "ServiceDate", value);
		}

		/// <summary>
		/// Line indexes for every per-line getter and setter here run from 0 to GetLineCount() - 1.
		/// </summary>
		public int GetLineCount()
		{
			return Count();
		}

		public string GetLineLineId(int index)
		{
			return Line(index, "LineId");
		}

		public bool GetIsActive()
		{
			// Only the exact text "true" reads as true. "True", "1" or an empty setting all read
			// as false, which matches the lowercase form SetIsActive writes.
			return EntitySetting("IsActive") == "true";
		}

		public void SetLineItemName(int index, string value)
		{
			Line(index, "ItemName", value);
		}

		public string GetDueDate()
		{
			return EntitySetting("DueDate");
		}

		public void SetCustomerMessageName(string value)
		{
			EntitySetting("CustomerMessageName=" + value);
		}

		public string GetLineQuantity(int index)
		{
			return Line(index, "Quantity");
		}

		public string GetCustomerId()
		{
			return EntitySetting("CustomerId");
		}

		public void SetLineXml(int index, string value)
		{
			LineXml(index, value);
		}

		public void SetLineUnitOfMeasure(int index, string value)
		{
			Line(index, "UnitOfMeasure", value);
		}

		public string GetTotalAmount()
		{
			return EntitySetting("TotalAmount");
		}

		public void AppendLine()
		{
			Append();
		}

		public void SetLineRate(int index, string value)
		{
			Line(index, "Rate", value);
		}

		public string GetLineItemName(int index)
		{
			return Line(index, "ItemName");
		}

		public string GetCustomerMessageName()
		{
			return EntitySetting("CustomerMessageName");
		}

		public void ClearLines()
		{
			Clear();
		}

		public void SetCustomerMessageId(string value)
		{
			EntitySetting("CustomerMessageId=" + value);
		}

		public string GetLineXml(int index)
		{
			return LineXml(index);
		}

		public string GetTermsId()
		{
			return EntitySetting("TermsId");
		}

		public string GetTransactionDate()
		{
			return EntitySetting("TransactionDate");
		}

		public string GetItemSalesTaxName()
		{
			return EntitySetting("ItemSalesTaxName");
		}

		public string GetTermsName()
		{
			return EntitySetting("TermsName");
		}

		public string GetLineItemGroupName(int index)
		{
			return Line(index, "ItemGroupName");
		}

		public string GetLineMarkupRatePercent(int index)
		{
			return Line(index, "MarkupRatePercent");
		}

		public string GetLineItemGroupId(int index)
		{
			return Line(index, "ItemGroupId");
		}

		public string GetLineSalesTaxCodeName(int index)
		{
			return Line(index, "SalesTaxCodeName");
		}

		public string GetLineClassName(int index)
		{
			return Line(index, "ClassName");
		}

		public string GetLineSalesTaxCodeId(int index)
		{
			return Line(index, "SalesTaxCodeId");
		}

		public string GetLineOverrideItemAccountName(int index)
		{
			return Line(index, "OverrideItemAccountName");
		}

		public string GetLinkedAmount(int index)
		{
			return Linked(index, "Amount");
		}

		public string GetLineOverrideItemAccountId(int index)
		{
			return Line(index, "OverrideItemAccountId");
		}

		public string GetLineAmount(int index)
		{
			return Line(index, "Amount");
		}

		public string GetLineMarkupRate(int index)
		{
			return Line(index, "MarkupRate");
		}

		public string GetLineServiceDate(int index)
		{
			return Line(index, "ServiceDate");
		}

		public string GetLineRatePercent(int index)
		{
			return Line(index, "RatePercent");
		}

		public string GetLineOther2(int index)
		{
			return Line(index, "Other2");
		}

		public string GetLineClassId(int index)
		{
			return Line(index, "ClassId");
		}

		public string GetLineOther1(int index)
		{
			return Line(index, "Other1");
		}
	}
}
