using System.Collections;

namespace rqo150v
{
	internal sealed class QBSalesOrder : QBSalesTransactionBase
	{
		internal QBOptionalBoolField isManuallyClosed;
		internal QBBoolField isFullyInvoiced;
		internal QBTextField poNumber;
		internal QBRefField terms;
		internal QBMoneyField totalAmount;
		internal QBSalesOrderLineList lines;
		internal QBMoneyField totalAmountInHomeCurrency;

		/// <summary>
		/// Entity name used to build request and response element names.
		/// </summary>
		internal override string EntityName()
		{
			return "SalesOrder";
		}

		internal override int ExpenseLineSlot()
		{
			return -1;
		}

		internal override int ItemLineSlot()
		{
			return 35;
		}

		protected internal override void CreateFields()
		{
			base.CreateFields();
			// The table holds 41 slots and the count below must match it; every index assigned
			// later must stay below 41.
			base.slots = new QBField[41];
			this.slotCount = 41;
			customer = new QBRefField(this, "", "Customer", "CustomerRef", 0, 1, 2);
			isManuallyClosed = new QBOptionalBoolField(this, 0, "IsManuallyClosed", "IsManuallyClosed", 1, 1, 2);
			this.isFullyInvoiced = new QBBoolField(this, false, "IsFullyInvoiced", "IsFullyInvoiced", 2, 2, 0);
			poNumber = new QBTextField(this, "", "PONumber", "PONumber", 1, 1, 2);
			this.terms = new QBRefField(this, "", "Terms", "TermsRef", 1, 1, 2);
			this.totalAmount = new QBMoneyField(this, "", "Amount", "TotalAmount", 2, 2, 0);
			linkedTxns = new QBLinkedTxnList(this, "LinkedTxn", "", "LinkedTxn", "", 2, 2, 0);
			this.lines = new QBSalesOrderLineList(this, "SalesOrderLine", "SalesOrderLineGroup", "SalesOrderLineRet", "SalesOrderLineGroupRet", 0, 0, 2);
			this.template = new QBRefField(this, "", "Template", "TemplateRef", 1, 1, 2);
			isToBeEmailed = new QBBoolField(this, false, "IsToBeEmailed", "IsToBeEmailed", 1, 1, 2);
			isTaxIncluded = new QBBoolField(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2);
			other = new QBTextField(this, "", "Other", "Other", 1, 1, 2);
			exchangeRate = new QBDecimalField(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			totalAmountInHomeCurrency = new QBMoneyField(this, "", "TotalAmountInHomeCurrency", "TotalAmountInHomeCurrency", 2, 2, 0);
			// Each R call records the lowest protocol version a field is sent for, so older
			// requests leave these fields out.
			isToBeEmailed.SetMinimumVersion("6.0");
			isTaxIncluded.SetMinimumVersion("6.0");
			other.SetMinimumVersion("6.0");
			exchangeRate.SetMinimumVersion("8.0");
			this.template.SetMinimumVersion("3.0");
			totalAmountInHomeCurrency.SetMinimumVersion("8.0");
			// This marks the field for a regional protocol variant rather than a plain version
			// number.
			regionalExchangeRate.SetSecondVersion("CA3.0");
			// Slot positions fix the column order exposed to callers; moving a field to another
			// index changes which column number reads it.
			base.slots[25] = isManuallyClosed;
			base.slots[26] = this.isFullyInvoiced;
			base.slots[23] = this.totalAmount;
			base.slots[0] = txnId;
			base.slots[1] = timeCreated;
			base.slots[2] = timeModified;
			base.slots[3] = this.editSequence;
			base.slots[4] = this.txnNumber;
			base.slots[5] = customer;
			base.slots[9] = refNumber;
			base.slots[8] = txnDate;
			base.slots[17] = base.shipDate;
			base.slots[14] = dueDate;
			base.slots[35] = this.lines;
			base.slots[11] = shippingAddress;
			base.slots[10] = billingAddress;
			base.slots[18] = shipMethod;
			base.slots[19] = itemSalesTax;
			base.slots[20] = salesTaxPercentage;
			base.slots[22] = subtotal;
			base.slots[27] = memo;
			base.slots[28] = base.customerMessage;
			base.slots[29] = isToBePrinted;
			base.slots[15] = base.salesRep;
			base.slots[12] = poNumber;
			base.slots[13] = this.terms;
			base.slots[32] = base.customerSalesTaxCode;
			base.slots[21] = salesTaxTotal;
			base.slots[16] = base.fob;
			base.slots[6] = classRef;
			base.slots[36] = linkedTxns;
			base.slots[37] = this.tax1Total;
			base.slots[38] = this.tax2Total;
			base.slots[39] = regionalExchangeRate;
			base.slots[7] = this.template;
			base.slots[30] = isToBeEmailed;
			base.slots[31] = isTaxIncluded;
			base.slots[33] = other;
			base.slots[34] = exchangeRate;
			base.slots[40] = totalAmountInHomeCurrency;
			base.slots[24] = currency;
		}

		public QBSalesOrder(object component, object context) : base(context)
		{
			// Only an ISalesOrderOwner owner is kept; any other component object is ignored and leaves the
			// owner unset.
			bool isForeign = !(component is ISalesOrderOwner);
			if (!isForeign)
			{
				owner = (ISalesOrderOwner) component;
			}
			// Fields must exist before the version check, because the check in the base class may
			// consult them.
			CreateFields();
			try
			{
				// The default version is applied best effort; a ComponentException raised here is swallowed so
				// construction still succeeds.
				SetVersion("3.0");
			}
			catch (ComponentException)
			{
			}
		}

		/// <summary>
		/// Reading orders needs 2.1 or later, but changing one needs 3.0 or later.
		/// </summary>
		protected internal override void CheckModify()
		{
			bool supported = this.IsVersionAtLeast("3.0");
			if (!supported)
			{
				throw new RequestException(752, "QBXMLVersion must be 3.0 or higher to modify Sales Orders.");
			}
		}

		public override void SetVersion(string version)
		{
			// The version is checked before the base class stores it, so a rejected version never
			// replaces the current one.
			bool supported = QBConnection.IsAtLeast(version, "2.1");
			if (!supported)
			{
				throw new RequestException(752, "The SalesOrder component requires that QBXMLVersion be 2.1 or higher.");
			}
			base.SetVersion(version);
		}

		public void SetPONumber(string value)
		{
			poNumber.SetValue(value);
		}

		public void SetTermsId(string value)
		{
			this.terms.SetListId(value);
		}

		public void SetTermsName(string value)
		{
			this.terms.SetFullName(value);
		}

		public void SetManuallyClosed(int value)
		{
			isManuallyClosed.SetState(value);
		}

		public void SetOther(string value)
		{
			other.SetValue(value);
		}

		public string PONumber()
		{
			return poNumber.Value();
		}

		public string TermsId()
		{
			return this.terms.ListId();
		}

		public string TermsName()
		{
			return this.terms.FullName();
		}

		public string TotalAmount()
		{
			return this.totalAmount.Value();
		}

		public bool IsFullyInvoiced()
		{
			return this.isFullyInvoiced.IsTrue();
		}

		public int ManuallyClosedState()
		{
			return isManuallyClosed.State();
		}

		public override ArrayList ItemLines()
		{
			return this.lines.Entries();
		}

		public ArrayList LinkedTxns()
		{
			return linkedTxns.Entries();
		}

		public string Other()
		{
			return other.Value();
		}

		/// <summary>
		/// Inventory site, serial and lot columns are per line, so the column supplies the line
		/// index; W() true means a read, otherwise the column value is written and an empty string
		/// returned.
		/// </summary>
		protected internal override string HandleSetting(ConfigSetting column)
		{
			int index;
			if (column.IsNamed("LineItems.InventorySiteId"))
			{
				index = column.Index();
				if (column.IsRead())
				{
					// The index is not range checked here; an out-of-range index fails in the list
					// lookup.
					return ((QBSalesOrderLine) this.lines.Entries()[index]).InventorySiteId();
				}
				((QBSalesOrderLine) this.lines.Entries()[index]).SetInventorySiteId(column.Value());
				return "";
			}
			if (column.IsNamed("LineItems.InventorySiteName"))
			{
				index = column.Index();
				if (column.IsRead())
				{
					return ((QBSalesOrderLine) this.lines.Entries()[index]).InventorySiteName();
				}
				((QBSalesOrderLine) this.lines.Entries()[index]).SetInventorySiteName(column.Value());
				return "";
			}
			if (column.IsNamed("LineItems.SerialNumber"))
			{
				index = column.Index();
				if (column.IsRead())
				{
					return ((QBSalesOrderLine) this.lines.Entries()[index]).SerialNumber();
				}
				((QBSalesOrderLine) this.lines.Entries()[index]).SetSerialNumber(column.Value());
				return "";
			}
			if (column.IsNamed("LineItems.LotNumber"))
			{
				index = column.Index();
				if (column.IsRead())
				{
					return ((QBSalesOrderLine) this.lines.Entries()[index]).LotNumber();
				}
				((QBSalesOrderLine) this.lines.Entries()[index]).SetLotNumber(column.Value());
				return "";
			}
			return base.HandleSetting(column);
		}
	}
}
