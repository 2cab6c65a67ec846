namespace rqo150v
{
	/// <summary>
	/// An item line: item, description, quantity, price (rate, price level or cost), class, amount,
	/// inventory site, serial or lot number, customer and billable status, tax code, override account,
	/// part number, closed flag and the link to another transaction's line.
	/// </summary>
	internal class QBItemLine : QBLine
	{
		/// <summary>
		/// Only the fields that the accessors below or the link writing need are kept as members.
		/// Price level, cost, customer, billable status, override account, part number and the
		/// closed flag exist only as entries of subFields.
		/// </summary>
		protected internal QBRefField item;
		protected internal QBTextField description;
		protected internal QBDecimalField quantity;
		protected internal QBTextField unitOfMeasure;
		protected internal QBDecimalField ratePercent;
		protected internal QBRefField classRef;
		protected internal QBMoneyField amount;
		protected internal QBRefField inventorySite;
		protected internal QBRefField inventorySiteLocation;
		protected internal QBTextField serialNumber;
		protected internal QBTextField lotNumber;
		protected internal QBDateField serviceDate;
		protected internal QBRefField salesTaxCode;
		protected internal QBTextField other1;
		protected internal QBTextField other2;
		protected internal QBTextField linkTxnId;
		protected internal QBTextField linkTxnLineId;

		protected internal override void CreateFields()
		{
			this.lineId = new QBTextField(null, "", "LineId", "TxnLineID", 2, 0, 2);
			this.item = new QBRefField(null, "", "Item", "ItemRef", 1, 1, 2);
			this.description = new QBTextField(null, "", "Description", "Desc", 1, 1, 2, 4095);
			this.quantity = new QBDecimalField(null, "", "Quantity", "Quantity", 1, 1, 2);
			this.unitOfMeasure = new QBTextField(null, "", "UnitOfMeasure", "UnitOfMeasure", 1, 1, 2, 31);
			this.rate = new QBDecimalField(null, "", "Rate", "Rate", 1, 1, 2);
			this.ratePercent = new QBDecimalField(null, "", "RatePercent", "RatePercent", 1, 1, 2);
			this.classRef = new QBRefField(null, "", "Class", "ClassRef", 1, 1, 2);
			this.amount = new QBMoneyField(null, "", "Amount", "Amount", 1, 1, 2);
			this.inventorySite = new QBRefField(null, "", "InventorySite", "InventorySiteRef", 1, 1, 2);
			this.inventorySiteLocation = new QBRefField(null, "", "InventorySiteLocation", "InventorySiteLocationRef", 1, 1, 2);
			this.serialNumber = new QBTextField(null, "", "SerialNumber", "SerialNumber", 1, 1, 2, 4095);
			this.lotNumber = new QBTextField(null, "", "LotNumber", "LotNumber", 1, 1, 2, 40);
			this.serviceDate = new QBDateField(null, "", "ServiceDate", "ServiceDate", 1, 1, 2);
			this.salesTaxCode = new QBRefField(null, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2);
			this.other1 = new QBTextField(null, "", "Other1", "Other1", 1, 1, 2, 29);
			this.other2 = new QBTextField(null, "", "Other2", "Other2", 1, 1, 2, 29);
			// The two link fields are left out of subFields, so the base class never writes them.
			// ElementXml writes them itself, inside a LinkToTxn aggregate, as TxnID and TxnLineID.
			this.linkTxnId = new QBTextField(null, "", "LinkToTxnId", "TxnID", 1, 2, 2);
			this.linkTxnLineId = new QBTextField(null, "", "LinkToTxnLineId", "TxnLineID", 1, 2, 2);
			// Entries are written in array order, so the order here is the element order of the
			// line. Change it only together with the element order the request expects.
			this.subFields = new QBField[] { lineId, item, description, quantity, unitOfMeasure, rate, ratePercent, new QBRefField(null, "", "PriceLevel", "PriceLevelRef", 1, 1, 2), new QBDecimalField(null, "", "Cost", "Cost", 1, 1, 2), classRef, amount, inventorySite, inventorySiteLocation, serialNumber, lotNumber, serviceDate, new QBRefField(null, "", "Customer", "CustomerRef", 1, 1, 2), new QBTextField(null, "", "BillableStatus", "BillableStatus", 1, 1, 2), salesTaxCode, new QBRefField(null, "", "OverrideItemAccount", "OverrideItemAccountRef", 1, 1, 2), new QBTextField(null, "", "ManufacturerPartNumber", "ManufacturerPartNumber", 1, 1, 2, 31), new QBBoolField(null, false, "IsManuallyClosed", "IsManuallyClosed", 2, 1, 2), other1, other2 };
			this.subFieldCount = subFields.Length;
		}

		/// <summary>
		/// On add, a line linked to another transaction's line carries a LinkToTxn aggregate last.
		/// </summary>
		internal override string ElementXml()
		{
			string xml = base.ElementXml();
			// requestKind 1 is a Mod line, as PrepareForModify sets it, so the link is written
			// only on add. An empty xml means the line wrote nothing, so there is no end tag to
			// insert before.
			if (requestKind == 1 || !linkTxnId.HasValue() || xml.Length == 0)
			{
				return xml;
			}
			string link = "<LinkToTxn>" + linkTxnId.ElementXml() + linkTxnLineId.ElementXml() + "</LinkToTxn>";
			// This relies on the base xml ending with exactly AddEndTag(). For example, with
			// "<X>…</X>" and close "</X>", the last 4 characters are cut off and the LinkToTxn
			// aggregate goes in just before them.
			string close = AddEndTag();
			return xml.Substring(0, xml.Length - close.Length) + link + close;
		}

		internal override bool HasValue()
		{
			// A line that has only a link still counts as having a value, so it is written even
			// when none of its sub-fields are set.
			return base.HasValue() || linkTxnId.HasValue();
		}

		public string InventorySiteId()
		{
			return inventorySite.ListId();
		}

		public void SetInventorySiteId(string id)
		{
			inventorySite.SetListId(id);
		}

		public string InventorySiteName()
		{
			return inventorySite.FullName();
		}

		public void SetInventorySiteName(string siteName)
		{
			inventorySite.SetFullName(siteName);
		}

		public string SerialNumber()
		{
			return serialNumber.Value();
		}

		public void SetSerialNumber(string serial)
		{
			serialNumber.SetValue(serial);
		}

		public string LotNumber()
		{
			return lotNumber.Value();
		}

		public void SetLotNumber(string lot)
		{
			lotNumber.SetValue(lot);
		}

		public string LinkToTxnId()
		{
			return linkTxnId.Value();
		}

		public void SetLinkToTxnId(string txnId)
		{
			linkTxnId.SetValue(txnId);
		}

		public string LinkToTxnLineId()
		{
			return linkTxnLineId.Value();
		}

		public void SetLinkToTxnLineId(string txnLineId)
		{
			linkTxnLineId.SetValue(txnLineId);
		}

		/// <summary>
		/// Prepares the line for a modify request: a line that has a line ID is written as a Mod line.
		/// </summary>
		public void PrepareForModify()
		{
			// A line without a line ID stays an add line inside the modify request.
			if (lineId.HasValue())
			{
				requestKind = 1;
			}
		}
	}
}
