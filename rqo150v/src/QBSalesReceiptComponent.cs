namespace rqo150v
{
	/// <summary>
	/// The sales-receipt component the sales-receipt builders fill: the receipt (QBSalesReceipt), the settings by
	/// name (Option), and its lines by index, item lines and item-group lines alike.
	/// </summary>
	internal sealed class QBSalesReceiptComponent : QBComponent
	{
		/// <summary>
		/// Hides the base entity with the typed receipt. The private constructor hands the same
		/// object to base, so both fields refer to one receipt.
		/// </summary>
		internal new QBSalesReceipt entity;

		public QBSalesReceiptComponent() : this(new QBSalesReceipt(null, null))
		{
		}

		private QBSalesReceiptComponent(QBSalesReceipt receipt) : base(receipt)
		{
			entity = receipt;
		}

		/// <summary>
		/// Sets a reference by name, dropping the id it had (and the other way round).
		/// </summary>
		internal static void Name(QBRefField reference, string name)
		{
			// Clearing the id first means an empty name leaves the reference with neither a name
			// nor an id.
			reference.SetListId("");
			reference.SetFullName(name);
		}

		internal static void Id(QBRefField reference, string id)
		{
			reference.SetFullName("");
			reference.SetListId(id);
		}

		public string Option(string setting)
		{
			return Setting(setting);
		}

		public void Add()
		{
			entity.Add();
		}

		public void Read(string id)
		{
			entity.Get(id);
		}

		public string GetId()
		{
			return EntitySetting("Id");
		}

		public void SetCustomField(string name, string value)
		{
			CustomField(name, value);
		}

		public string GetRequestText()
		{
			return RequestText();
		}

		public string GetResponse()
		{
			return entity.lastResponse;
		}

		/// <summary>
		/// The qbXML version the receipt is written in.
		/// </summary>
		public string GetVersion()
		{
			return entity.QBXMLVersion();
		}

		public void SetRefNumber(string value)
		{
			// EntitySetting takes "Name=value" to set a value and a bare name to read it, as the
			// getters below do.
			EntitySetting("RefNumber=" + value);
		}

		public string GetRefNumber()
		{
			return EntitySetting("RefNumber");
		}

		public void SetCustomerName(string value)
		{
			Name(entity.customer, value);
		}

		public string GetCustomerName()
		{
			return entity.customer.FullName();
		}

		public void SetCustomerId(string value)
		{
			Id(entity.customer, value);
		}

		public string GetCustomerId()
		{
			return entity.customer.ListId();
		}

		public void SetTransactionDate(string value)
		{
			EntitySetting("TransactionDate=" + value);
		}

		public string GetTransactionDate()
		{
			return EntitySetting("TransactionDate");
		}

		public void SetDueDate(string value)
		{
			EntitySetting("DueDate=" + value);
		}

		public string GetDueDate()
		{
			return EntitySetting("DueDate");
		}

		public void SetShipDate(string value)
		{
			EntitySetting("ShipDate=" + value);
		}

		public string GetShipDate()
		{
			return EntitySetting("ShipDate");
		}

		public void SetBillingAddress(string value)
		{
			EntitySetting("BillingAddress=" + value);
		}

		public string GetBillingAddress()
		{
			return EntitySetting("BillingAddress");
		}

		public void SetShippingAddress(string value)
		{
			EntitySetting("ShippingAddress=" + value);
		}

		public string GetShippingAddress()
		{
			return EntitySetting("ShippingAddress");
		}

		public void SetMemo(string value)
		{
			EntitySetting("Memo=" + value);
		}

		public string GetMemo()
		{
			return EntitySetting("Memo");
		}

		public void SetIsPending(bool value)
		{
			entity.SetIsPending(value);
		}

		public bool GetIsPending()
		{
			return entity.IsPending();
		}

		public void SetIsToBePrinted(bool value)
		{
			// Stored as the text "true" or "false". The getter compares with "true" exactly, so
			// any other stored text reads back as false.
			EntitySetting("IsToBePrinted=" + (value ? "true" : "false"));
		}

		public bool GetIsToBePrinted()
		{
			return EntitySetting("IsToBePrinted") == "true";
		}

		public void SetShipMethodName(string value)
		{
			Name(entity.shipMethod, value);
		}

		public string GetShipMethodName()
		{
			return entity.shipMethod.FullName();
		}

		public string GetShipMethodId()
		{
			return entity.shipMethod.ListId();
		}

		/// <summary>
		/// Sets the payment method by name and clears its id.
		/// </summary>
		public void @as(string value)
		{
			Name(entity.paymentMethod, value);
		}

		public string GetPaymentMethodName()
		{
			return entity.paymentMethod.FullName();
		}

		public void SetPaymentMethodId(string value)
		{
			Id(entity.paymentMethod, value);
		}

		public string GetPaymentMethodId()
		{
			return entity.paymentMethod.ListId();
		}

		public void SetDepositToAccountName(string value)
		{
			Name(entity.depositToAccount, value);
		}

		public string GetDepositToAccountName()
		{
			return entity.depositToAccount.FullName();
		}

		public void SetDepositToAccountId(string value)
		{
			Id(entity.depositToAccount, value);
		}

		public string GetDepositToAccountId()
		{
			return entity.depositToAccount.ListId();
		}

		public void SetCheckNumber(string value)
		{
			entity.SetCheckNumber(value);
		}

		public string GetCheckNumber()
		{
			return entity.CheckNumber();
		}

		public void SetCustomerMessageName(string value)
		{
			Name(entity.customerMessage, value);
		}

		public string GetCustomerMessageName()
		{
			return entity.customerMessage.FullName();
		}

		public void SetCustomerMessageId(string value)
		{
			Id(entity.customerMessage, value);
		}

		public string GetCustomerMessageId()
		{
			return entity.customerMessage.ListId();
		}

		public void SetSalesRepName(string value)
		{
			Name(entity.salesRep, value);
		}

		public string GetSalesRepName()
		{
			return entity.salesRep.FullName();
		}

		public void SetSalesRepId(string value)
		{
			Id(entity.salesRep, value);
		}

		public string GetSalesRepId()
		{
			return entity.salesRep.ListId();
		}

		public void SetItemSalesTaxName(string value)
		{
			Name(entity.itemSalesTax, value);
		}

		public string GetItemSalesTaxName()
		{
			return entity.itemSalesTax.FullName();
		}

		public void SetItemSalesTaxId(string value)
		{
			Id(entity.itemSalesTax, value);
		}

		public string GetItemSalesTaxId()
		{
			return entity.itemSalesTax.ListId();
		}

		public string GetSalesTaxTotal()
		{
			return EntitySetting("SalesTaxTotal");
		}

		public string GetTotalAmount()
		{
			return entity.TotalAmount();
		}

		public string GetSubtotal()
		{
			return EntitySetting("Subtotal");
		}

		/// <summary>
		/// The number of lines.
		/// </summary>
		public int GetLineCount()
		{
			// Counts item lines and group lines alike.
			return entity.lines.Entries().Count;
		}

		/// <summary>
		/// Removes all lines.
		/// </summary>
		public void ClearLines()
		{
			entity.lines.Entries().Clear();
		}

		/// <summary>
		/// Appends an item line.
		/// </summary>
		public void AppendLine()
		{
			entity.lines.AddLine("");
		}

		public void RemoveLine(int index)
		{
			// Lines after the index move down one place, so any index a caller holds for them
			// shifts.
			entity.lines.Entries().RemoveAt(index);
		}

		/// <summary>
		/// Makes the line an item-group line loaded from the XML given (ItemGroupLineEditor.ToXml()).
		/// </summary>
		public void SetGroupLineXml(int index, string xml)
		{
			// Replaces the line whole. Unlike Group, nothing of the old line (line id, quantity,
			// unit) is kept; everything comes from the XML.
			entity.lines.Entries()[index] = new QBLineGroup(entity.lines, xml);
		}

		private QBAggregateField Line(int index)
		{
			// Item lines and group lines both go through this cast, so LineId, Quantity and
			// UnitOfMeasure can be read and set on either kind.
			return (QBAggregateField) entity.lines.Entries()[index];
		}

		/// <summary>
		/// The item line at the index, or null for a group line.
		/// </summary>
		private QBItemLine Item(int index)
		{
			// The getters check for the null and return empty text. The setters dereference it
			// directly, so they throw on a group line.
			return entity.lines.Entries()[index] as QBItemLine;
		}

		/// <summary>
		/// The group line at the index; an item line becomes one, keeping its line id, quantity and unit.
		/// </summary>
		private QBLineGroup Group(int index)
		{
			QBItemLine item = Item(index);
			if (item != null)
			{
				// The new group keeps only these three sub-fields. The item, description, rate,
				// amount and the rest of the item line are dropped.
				QBLineGroup group = new QBLineGroup(entity.lines, "");
				group.SetSubFieldValue("LineId", item.lineId.Text());
				group.SetSubFieldValue("Quantity", item.quantity.Text());
				group.SetSubFieldValue("UnitOfMeasure", item.unitOfMeasure.Text());
				// The replacement is stored before returning, so later calls at this index see the
				// group line.
				entity.lines.Entries()[index] = group;
			}
			return (QBLineGroup) entity.lines.Entries()[index];
		}

		private static string Text(QBField field)
		{
			return field == null ? "" : field.Text();
		}

		private static string Name(QBField reference)
		{
			// The cast throws InvalidCastException if the field is not a QBRefField.
			return reference == null ? "" : ((QBRefField) reference).FullName();
		}

		private static string Id(QBField reference)
		{
			return reference == null ? "" : ((QBRefField) reference).ListId();
		}

		public string GetLineXml(int index)
		{
			object line = entity.lines.Entries()[index];
			// Anything that is not a QBLineGroup is cast to QBGroupedItemLine, and that cast
			// throws for any other entry type.
			return line is QBLineGroup ? ((QBLineGroup) line).sourceXml : ((QBGroupedItemLine) line).sourceXml;
		}

		public string GetLineLineId(int index)
		{
			return Line(index).SubFieldValue("LineId");
		}

		public void SetLineId(int index, string lineId)
		{
			Line(index).SetSubFieldValue("LineId", lineId);
		}

		public string GetLineQuantity(int index)
		{
			return Line(index).SubFieldValue("Quantity");
		}

		public void SetLineQuantity(int index, string value)
		{
			Line(index).SetSubFieldValue("Quantity", value);
		}

		public string GetLineUnitOfMeasure(int index)
		{
			return Line(index).SubFieldValue("UnitOfMeasure");
		}

		public void SetLineUnitOfMeasure(int index, string value)
		{
			Line(index).SetSubFieldValue("UnitOfMeasure", value);
		}

		public string GetLineItemGroupName(int index)
		{
			QBLineGroup group = entity.lines.Entries()[index] as QBLineGroup;
			// Reading does not convert an item line; it gives empty text. The setters below do
			// turn an item line into a group.
			return group == null ? "" : group.group.FullName();
		}

		public void SetLineItemGroupName(int index, string value)
		{
			// Group converts an item line first, so this discards the line's item fields.
			Name(Group(index).group, value);
		}

		public string GetLineItemGroupId(int index)
		{
			QBLineGroup group = entity.lines.Entries()[index] as QBLineGroup;
			return group == null ? "" : group.group.ListId();
		}

		public void SetLineItemGroupId(int index, string value)
		{
			Id(Group(index).group, value);
		}

		public string GetLineItemName(int index)
		{
			// Item is looked up twice. The null check makes a group line read as empty text.
			return Name(Item(index) == null ? null : Item(index).item);
		}

		public void SetLineItemName(int index, string value)
		{
			Name(Item(index).item, value);
		}

		public string GetLineItemId(int index)
		{
			return Id(Item(index) == null ? null : Item(index).item);
		}

		public void SetLineItemId(int index, string value)
		{
			Id(Item(index).item, value);
		}

		public string GetLineDescription(int index)
		{
			return Text(Item(index) == null ? null : Item(index).description);
		}

		public void SetLineDescription(int index, string value)
		{
			Item(index).description.Text(value);
		}

		public string GetLineRate(int index)
		{
			return Text(Item(index) == null ? null : Item(index).rate);
		}

		public void SetLineRate(int index, string value)
		{
			Item(index).rate.Text(value);
		}

		public string GetLineRatePercent(int index)
		{
			return Text(Item(index) == null ? null : Item(index).ratePercent);
		}

		public void SetLineRatePercent(int index, string value)
		{
			Item(index).ratePercent.Text(value);
		}

		public void SetLinePriceLevelName(int index, string value)
		{
			// PriceLevel is found by element name. On a group line Item is null and this throws,
			// and a null from Field throws inside Name.
			Name((QBRefField) Item(index).Field("PriceLevel"), value);
		}

		public void SetLinePriceLevelId(int index, string value)
		{
			Id((QBRefField) Item(index).Field("PriceLevel"), value);
		}

		public string GetLineClassName(int index)
		{
			return Name(Item(index) == null ? null : Item(index).classRef);
		}

		public void SetLineClassName(int index, string value)
		{
			Name(Item(index).classRef, value);
		}

		public string GetLineClassId(int index)
		{
			return Id(Item(index) == null ? null : Item(index).classRef);
		}

		public void SetLineClassId(int index, string value)
		{
			Id(Item(index).classRef, value);
		}

		public string GetLineAmount(int index)
		{
			return Text(Item(index) == null ? null : Item(index).amount);
		}

		public void SetLineAmount(int index, string value)
		{
			Item(index).amount.Text(value);
		}

		public string GetLineServiceDate(int index)
		{
			return Text(Item(index) == null ? null : Item(index).serviceDate);
		}

		public void SetLineServiceDate(int index, string value)
		{
			Item(index).serviceDate.Text(value);
		}

		public string GetLineSalesTaxCodeName(int index)
		{
			return Name(Item(index) == null ? null : Item(index).salesTaxCode);
		}

		public void SetLineSalesTaxCodeName(int index, string value)
		{
			Name(Item(index).salesTaxCode, value);
		}

		public string GetLineSalesTaxCodeId(int index)
		{
			return Id(Item(index) == null ? null : Item(index).salesTaxCode);
		}

		public void SetLineSalesTaxCodeId(int index, string value)
		{
			Id(Item(index).salesTaxCode, value);
		}

		public string GetLineOverrideItemAccountName(int index)
		{
			// The QBField overload of Name does the cast itself, so none is needed here, unlike in
			// the setter.
			return Name(Item(index) == null ? null : Item(index).Field("OverrideItemAccount"));
		}

		public void SetLineOverrideItemAccountName(int index, string value)
		{
			Name((QBRefField) Item(index).Field("OverrideItemAccount"), value);
		}

		public string GetLineOverrideItemAccountId(int index)
		{
			return Id(Item(index) == null ? null : Item(index).Field("OverrideItemAccount"));
		}

		public void SetLineOverrideItemAccountId(int index, string value)
		{
			Id((QBRefField) Item(index).Field("OverrideItemAccount"), value);
		}

		public string GetLineOther1(int index)
		{
			return Text(Item(index) == null ? null : Item(index).other1);
		}

		public void SetLineOther1(int index, string value)
		{
			Item(index).other1.Text(value);
		}

		public string GetLineOther2(int index)
		{
			return Text(Item(index) == null ? null : Item(index).other2);
		}

		public void SetLineOther2(int index, string value)
		{
			Item(index).other2.Text(value);
		}
	}
}
