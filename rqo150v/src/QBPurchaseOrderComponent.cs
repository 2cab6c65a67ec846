using System.Xml;

namespace rqo150v
{
	/// <summary>
	/// The purchase-order component the purchase-order builders fill: the order, the settings by name
	/// (rH), its linked transactions, and its lines by index, item lines and item-group lines alike.
	/// The closed flags are numbers: 0 not set, 1 true, 2 false.
	/// </summary>
	internal sealed class QBPurchaseOrderComponent : QBComponent
	{
		/// <summary>
		/// Hides the base entity with the order type. It holds the same order object that the
		/// constructor passes to the base.
		/// </summary>
		internal new QBPurchaseOrder entity;
		private bool includeLinkedTxns;

		public QBPurchaseOrderComponent() : this(new QBPurchaseOrder(null))
		{
		}

		private QBPurchaseOrderComponent(QBPurchaseOrder order) : base(order)
		{
			entity = order;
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
		/// The qbXML version the order is written in.
		/// </summary>
		public string GetVersion()
		{
			return entity.QBXMLVersion();
		}

		/// <summary>
		/// Maps text to the closed flag. "" gives 0 and exactly "true" gives 1. Any other text,
		/// "True" included, gives 2.
		/// </summary>
		private static int Closed(string flag)
		{
			return flag.Length == 0 ? 0 : (flag == "true" ? 1 : 2);
		}

		/// <summary>
		/// Any number but 1 or 2, 0 included, gives "". So a set of 0 or 7 writes an empty value.
		/// </summary>
		private static string Closed(int flag)
		{
			return flag == 1 ? "true" : (flag == 2 ? "false" : "");
		}

		public void SetRefNumber(string value)
		{
			// A name with "=value" writes the setting, and the bare name reads it back, as in the
			// getter below.
			EntitySetting("RefNumber=" + value);
		}

		public string GetRefNumber()
		{
			return EntitySetting("RefNumber");
		}

		public void SetVendorName(string value)
		{
			QBSalesReceiptComponent.Name(entity.vendor, value);
		}

		public string GetVendorName()
		{
			return entity.vendor.FullName();
		}

		public void SetVendorId(string value)
		{
			QBSalesReceiptComponent.Id(entity.vendor, value);
		}

		public string GetVendorId()
		{
			return entity.vendor.ListId();
		}

		public void SetVendorMessage(string value)
		{
			EntitySetting("VendorMessage=" + value);
		}

		public string GetVendorMessage()
		{
			return EntitySetting("VendorMessage");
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

		public void SetExpectedDate(string value)
		{
			EntitySetting("ExpectedDate=" + value);
		}

		public string GetExpectedDate()
		{
			return EntitySetting("ExpectedDate");
		}

		public void SetShipMethodName(string value)
		{
			QBSalesReceiptComponent.Name(entity.shipMethod, value);
		}

		public string GetShipMethodName()
		{
			return entity.shipMethod.FullName();
		}

		public void SetShipMethodId(string value)
		{
			QBSalesReceiptComponent.Id(entity.shipMethod, value);
		}

		public string GetShipMethodId()
		{
			return entity.shipMethod.ListId();
		}

		public void SetTermsName(string value)
		{
			QBSalesReceiptComponent.Name(entity.terms, value);
		}

		public string GetTermsName()
		{
			return entity.terms.FullName();
		}

		public void SetTermsId(string value)
		{
			QBSalesReceiptComponent.Id(entity.terms, value);
		}

		public string GetTermsId()
		{
			return entity.terms.ListId();
		}

		public void SetShipToName(string value)
		{
			QBSalesReceiptComponent.Name(entity.shipTo, value);
		}

		public string GetShipToName()
		{
			return entity.shipTo.FullName();
		}

		public void SetShipToId(string value)
		{
			QBSalesReceiptComponent.Id(entity.shipTo, value);
		}

		public string GetShipToId()
		{
			return entity.shipTo.ListId();
		}

		public void SetMemo(string value)
		{
			EntitySetting("Memo=" + value);
		}

		public string GetMemo()
		{
			return EntitySetting("Memo");
		}

		public void SetOther1(string value)
		{
			EntitySetting("Other1=" + value);
		}

		public string GetOther1()
		{
			return EntitySetting("Other1");
		}

		public void SetOther2(string value)
		{
			EntitySetting("Other2=" + value);
		}

		public string GetOther2()
		{
			return EntitySetting("Other2");
		}

		public void SetIsToBePrinted(bool value)
		{
			EntitySetting("IsToBePrinted=" + (value ? "true" : "false"));
		}

		public bool GetIsToBePrinted()
		{
			// Only the exact text "true" counts, so "True" or "1" reads as false.
			return EntitySetting("IsToBePrinted") == "true";
		}

		/// <summary>
		/// Whether a read of the order is to include its linked transactions.
		/// </summary>
		public void SetIncludeLinkedTxns(bool value)
		{
			includeLinkedTxns = value;
		}

		public bool GetIncludeLinkedTxns()
		{
			return includeLinkedTxns;
		}

		public bool GetIsFullyReceived()
		{
			return EntitySetting("IsFullyReceived") == "true";
		}

		public void SetIsManuallyClosed(int value)
		{
			EntitySetting("IsManuallyClosed=" + Closed(value));
		}

		public int GetIsManuallyClosed()
		{
			return Closed(EntitySetting("IsManuallyClosed"));
		}

		public string GetTotalAmount()
		{
			return EntitySetting("TotalAmount");
		}

		public void SetVendorAddress(string value)
		{
			EntitySetting("VendorAddress=" + value);
		}

		public string GetVendorAddress()
		{
			return EntitySetting("VendorAddress");
		}

		public void SetShippingAddress(string value)
		{
			EntitySetting("ShippingAddress=" + value);
		}

		public string GetShippingAddress()
		{
			return EntitySetting("ShippingAddress");
		}

		/// <summary>
		/// The number of linked transactions.
		/// </summary>
		public int GetLinkedTxnCount()
		{
			return entity.linkedTxns.Entries().Count;
		}

		private string Linked(int index, string element)
		{
			XmlDocument linked = new XmlDocument();
			// Wrapping the stored entry in a LinkedTxn root lets its child elements parse as one
			// document. The entry is parsed again on every call, and text that is not well-formed
			// XML makes LoadXml throw.
			linked.LoadXml("<LinkedTxn>" + entity.linkedTxns.Entries()[index] + "</LinkedTxn>");
			// A bare element name selects only a direct child, and only the first one if it
			// repeats.
			XmlNode value = linked.DocumentElement.SelectSingleNode(element);
			return value == null ? "" : value.InnerText;
		}

		public string GetLinkedTxnID(int index)
		{
			return Linked(index, "TxnID");
		}

		public string GetLinkedTxnType(int index)
		{
			return Linked(index, "TxnType");
		}

		public string GetLinkedTxnDate(int index)
		{
			return Linked(index, "TxnDate");
		}

		public string GetLinkedRefNumber(int index)
		{
			return Linked(index, "RefNumber");
		}

		public string GetLinkedLinkType(int index)
		{
			return Linked(index, "LinkType");
		}

		public string GetLinkedAmount(int index)
		{
			return Linked(index, "Amount");
		}

		/// <summary>
		/// The number of lines.
		/// </summary>
		public int GetLineCount()
		{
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
			// The new item line is built from empty XML, so all its fields start empty.
			entity.lines.AddLine("");
		}

		public void RemoveLine(int index)
		{
			entity.lines.Entries().RemoveAt(index);
		}

		/// <summary>
		/// Makes the line an item-group line loaded from the XML given (ItemGroupLineEditor.ToXml()).
		/// </summary>
		public void SetGroupLineXml(int index, string xml)
		{
			// Replaces the entry at an index that must already exist, since this does not append.
			// Whatever line was there, with its values, is dropped.
			entity.lines.Entries()[index] = new QBLineGroup(entity.lines, xml);
		}

		private QBAggregateField Line(int index)
		{
			// Item and group lines are both read through this cast, so the shared sub-fields
			// LineId, Quantity and UnitOfMeasure work on either kind.
			return (QBAggregateField) entity.lines.Entries()[index];
		}

		private QBItemLine Item(int index)
		{
			// This is null for a group line. The getters check for that and return "", but the
			// item setters below use the result directly, so they need an item line at the index.
			return entity.lines.Entries()[index] as QBItemLine;
		}

		/// <summary>
		/// Turns an item line into a group line in place, keeping only LineId, Quantity and
		/// UnitOfMeasure. The item, rate, amount and other item fields are lost. A line that is
		/// already a group line is returned as is.
		/// </summary>
		private QBLineGroup Group(int index)
		{
			QBItemLine item = Item(index);
			if (item != null)
			{
				QBLineGroup group = new QBLineGroup(entity.lines, "");
				group.SetSubFieldValue("LineId", item.lineId.Text());
				group.SetSubFieldValue("Quantity", item.quantity.Text());
				group.SetSubFieldValue("UnitOfMeasure", item.unitOfMeasure.Text());
				entity.lines.Entries()[index] = group;
			}
			return (QBLineGroup) entity.lines.Entries()[index];
		}

		/// <summary>
		/// A field of the item line at the index ("" for a group line), by name.
		/// </summary>
		private string Field(int index, string name)
		{
			return Item(index) == null ? "" : Item(index).Field(name).Text();
		}

		private string Name(int index, string name)
		{
			// The named field must be a QBRefField, or the cast throws.
			return Item(index) == null ? "" : ((QBRefField) Item(index).Field(name)).FullName();
		}

		private string Id(int index, string name)
		{
			return Item(index) == null ? "" : ((QBRefField) Item(index).Field(name)).ListId();
		}

		public string GetLineXml(int index)
		{
			object line = entity.lines.Entries()[index];
			// Any line that is not a group line is cast to QBGroupedItemLine, so a line of another
			// type throws here.
			return line is QBLineGroup ? ((QBLineGroup) line).sourceXml : ((QBGroupedItemLine) line).sourceXml;
		}

		/// <summary>
		/// A value of the line as returned, read from its XML ("" when not there).
		/// </summary>
		private string Returned(int index, string element)
		{
			XmlDocument line = new XmlDocument();
			// Reads the XML the line was loaded from, so values set since then are not seen. The
			// <r> root lets a run of sibling elements parse as one document.
			line.LoadXml("<r>" + GetLineXml(index) + "</r>");
			XmlNode value = line.DocumentElement.SelectSingleNode(element);
			return value == null ? "" : value.InnerText;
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
			// Reading never converts the line, and an item line gives "". The setters below go
			// through Group and so turn an item line into a group line.
			return group == null ? "" : group.group.FullName();
		}

		public void SetLineItemGroupName(int index, string value)
		{
			QBSalesReceiptComponent.Name(Group(index).group, value);
		}

		public string GetLineItemGroupId(int index)
		{
			QBLineGroup group = entity.lines.Entries()[index] as QBLineGroup;
			return group == null ? "" : group.group.ListId();
		}

		public void SetLineItemGroupId(int index, string value)
		{
			QBSalesReceiptComponent.Id(Group(index).group, value);
		}

		public string GetLineItemName(int index)
		{
			return Name(index, "Item");
		}

		public void SetLineItemName(int index, string value)
		{
			QBSalesReceiptComponent.Name(Item(index).item, value);
		}

		public string GetLineItemId(int index)
		{
			return Id(index, "Item");
		}

		public void SetLineItemId(int index, string value)
		{
			QBSalesReceiptComponent.Id(Item(index).item, value);
		}

		public string GetLineDescription(int index)
		{
			return Field(index, "Description");
		}

		public void SetLineDescription(int index, string value)
		{
			Item(index).description.Text(value);
		}

		public string GetLineRate(int index)
		{
			return Field(index, "Rate");
		}

		public void SetLineRate(int index, string value)
		{
			Item(index).rate.Text(value);
		}

		public string GetLineAmount(int index)
		{
			return Field(index, "Amount");
		}

		public void SetLineAmount(int index, string value)
		{
			Item(index).amount.Text(value);
		}

		public string GetLineClassName(int index)
		{
			return Name(index, "Class");
		}

		public void SetLineClassName(int index, string value)
		{
			QBSalesReceiptComponent.Name(Item(index).classRef, value);
		}

		public string GetLineClassId(int index)
		{
			return Id(index, "Class");
		}

		public void SetLineClassId(int index, string value)
		{
			QBSalesReceiptComponent.Id(Item(index).classRef, value);
		}

		public string GetLineOverrideItemAccountName(int index)
		{
			return Name(index, "OverrideItemAccount");
		}

		public void SetLineOverrideItemAccountName(int index, string value)
		{
			QBSalesReceiptComponent.Name((QBRefField) Item(index).Field("OverrideItemAccount"), value);
		}

		public string GetLineOverrideItemAccountId(int index)
		{
			return Id(index, "OverrideItemAccount");
		}

		public void SetLineOverrideItemAccountId(int index, string value)
		{
			QBSalesReceiptComponent.Id((QBRefField) Item(index).Field("OverrideItemAccount"), value);
		}

		public string GetLineManufacturerPartNumber(int index)
		{
			return Field(index, "ManufacturerPartNumber");
		}

		public void SetLineManufacturerPartNumber(int index, string value)
		{
			Item(index).Field("ManufacturerPartNumber").Text(value);
		}

		public string GetLineReceivedQuantity(int index)
		{
			// This is taken only from the returned XML and has no setter.
			return Returned(index, "ReceivedQuantity");
		}

		public string GetLineServiceDate(int index)
		{
			return Field(index, "ServiceDate");
		}

		public void SetLineServiceDate(int index, string value)
		{
			Item(index).serviceDate.Text(value);
		}

		public string GetLineCustomerName(int index)
		{
			return Name(index, "Customer");
		}

		public void SetLineCustomerName(int index, string value)
		{
			QBSalesReceiptComponent.Name((QBRefField) Item(index).Field("Customer"), value);
		}

		public string GetLineCustomerId(int index)
		{
			return Id(index, "Customer");
		}

		public void SetLineCustomerId(int index, string value)
		{
			QBSalesReceiptComponent.Id((QBRefField) Item(index).Field("Customer"), value);
		}

		public string GetLineOther1(int index)
		{
			return Field(index, "Other1");
		}

		public void SetLineOther1(int index, string value)
		{
			Item(index).other1.Text(value);
		}

		public string GetLineOther2(int index)
		{
			return Field(index, "Other2");
		}

		public void SetLineOther2(int index, string value)
		{
			Item(index).other2.Text(value);
		}

		public int GetLineIsManuallyClosed(int index)
		{
			QBField closed = Item(index) == null ? null : Item(index).Field("IsManuallyClosed");
			// A field that is absent or has no value counts as 0 before its text is looked at.
			return closed == null || !closed.HasValue() ? 0 : Closed(closed.Text());
		}

		public void SetLineIsManuallyClosed(int index, int value)
		{
			Item(index).Field("IsManuallyClosed").Text(Closed(value));
		}
	}
}
