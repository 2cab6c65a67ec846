using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// Data model for one inventory adjustment transaction, holding its header fields and its
	/// collection of adjustment lines.
	/// </summary>
	internal sealed class QBInventoryAdjustment : QBTransactionModel
	{
		private QBTextField txnId;
		private QBTextField timeCreated;
		private QBTextField timeModified;
		private QBTextField editSequence;
		private QBIntegerField txnNumber;
		private QBRefField account;
		private QBRefField inventorySite;
		private QBDateField txnDate;
		private QBTextField refNumber;
		private QBRefField customer;
		private QBRefField classRef;
		private QBTextField memo;
		private QBAdjustmentLineList lines;
		private int lastIndex;

		internal override string EntityName()
		{
			return "InventoryAdjustment";
		}

		public QBInventoryAdjustment(object source, object owner) : base(owner)
		{
			// Anything that is not an IInventoryAdjustmentOwner source is ignored, which leaves owner unset; fields are
			// set up in both cases.
			bool flag = !(source is IInventoryAdjustmentOwner);
			if (!flag)
			{
				this.owner = (IInventoryAdjustmentOwner) source;
			}
			CreateFields();
		}

		protected internal override void CreateFields()
		{
			// The array has 13 slots, exactly one per field added below, so adding a field means
			// enlarging it.
			this.slots = new QBField[13];
			this.txnId = new QBTextField(this, "", "Id", "TxnID", 2, 2, 0);
			this.timeCreated = new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0);
			this.timeModified = new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0);
			this.editSequence = new QBTextField(this, "", "EditSequence", "EditSequence", 2, 2, 2, 16);
			this.txnNumber = new QBIntegerField(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0);
			this.account = new QBRefField(this, "", "Account", "AccountRef", 0, 2, 2);
			this.inventorySite = new QBRefField(this, "", "InventorySite", "InventorySiteRef", 1, 2, 2);
			this.txnDate = new QBDateField(this, "", "TransactionDate", "TxnDate", 1, 2, 2);
			this.refNumber = new QBTextField(this, "", "RefNumber", "RefNumber", 1, 2, 2, 20);
			this.customer = new QBRefField(this, "", "Customer", "CustomerRef", 1, 2, 2);
			this.classRef = new QBRefField(this, "", "Class", "ClassRef", 1, 2, 2);
			this.memo = new QBTextField(this, "", "Memo", "Memo", 1, 2, 2, 4095);
			this.lines = new QBAdjustmentLineList(this, "InventoryAdjustmentLine", "", "InventoryAdjustmentLineRet", "", 0, 2, 2);
			this.slotCount = 0;
			this.slots[this.slotCount++] = this.txnId;
			this.slots[this.slotCount++] = this.timeCreated;
			this.slots[this.slotCount++] = this.timeModified;
			this.slots[this.slotCount++] = this.editSequence;
			this.slots[this.slotCount++] = this.txnNumber;
			this.slots[this.slotCount++] = this.account;
			// The order of K sets the order of elements in the built XML, so inventorySite follows
			// refNumber here even though it is created earlier.
			this.slots[this.slotCount++] = this.txnDate;
			this.slots[this.slotCount++] = this.refNumber;
			this.slots[this.slotCount++] = this.inventorySite;
			this.slots[this.slotCount++] = this.customer;
			this.slots[this.slotCount++] = this.classRef;
			this.slots[this.slotCount++] = this.memo;
			this.slots[this.slotCount++] = this.lines;
			// The lines collection is the last entry, so lastIndex points at it; ItemLineSlot returns this
			// index.
			this.lastIndex = this.slotCount - 1;
		}

		public override void SetVersion(string version)
		{
			// Versions below 2.0 are rejected before the base class stores the version.
			bool supported = QBConnection.IsAtLeast(version, "2.0");
			if (!supported)
			{
				throw new RequestException(752, "The AdjustInventory component requires that QBXMLVersion be 2.0 or higher.");
			}
			base.SetVersion(version);
		}

		public string TxnId()
		{
			return this.txnId.Value();
		}

		public string AccountName()
		{
			return this.account.FullName();
		}

		public string AccountId()
		{
			return this.account.ListId();
		}

		public string ClassId()
		{
			return this.classRef.ListId();
		}

		public string ClassName()
		{
			return this.classRef.FullName();
		}

		public string CustomerName()
		{
			return this.customer.FullName();
		}

		public string CustomerId()
		{
			return this.customer.ListId();
		}

		public string Memo()
		{
			return this.memo.Value();
		}

		public string RefNumber()
		{
			return this.refNumber.Value();
		}

		public string TxnDate()
		{
			return this.txnDate.Value();
		}

		public void SetAccountName(string value)
		{
			this.account.SetFullName(value);
		}

		public void SetAccountId(string value)
		{
			this.account.SetListId(value);
		}

		public void SetClassId(string value)
		{
			this.classRef.SetListId(value);
		}

		public void SetClassName(string value)
		{
			this.classRef.SetFullName(value);
		}

		public void SetCustomerName(string value)
		{
			this.customer.SetFullName(value);
		}

		public void SetCustomerId(string value)
		{
			this.customer.SetListId(value);
		}

		public void SetMemo(string value)
		{
			this.refNumber.SetValue(value);
		}

		public void SetTxnDate(string value)
		{
			this.txnDate.SetValue(value);
		}

		public void SetRefNumber(string value)
		{
			this.memo.SetValue(value);
		}

		internal override int ExpenseLineSlot()
		{
			// -1 indicates that this class has no slot of the kind ExpenseLineSlot reports; QBTransactionWithLines treats -1 from
			// ItemLineSlot the same way.
			return -1;
		}

		internal override int ItemLineSlot()
		{
			return this.lastIndex;
		}

		public ArrayList AdjustmentLines()
		{
			return this.lines.Entries();
		}

		protected internal override string HandleSetting(ConfigSetting field)
		{
			int index;
			// A lot number is routed to the line at the given index in the adjustment line
			// collection. A read returns the value there, and a write stores it on that line.
			if (field.IsNamed("Adjustments.LotNumber"))
			{
				index = field.Index();
				bool read = field.IsRead();
				QBAdjustmentLine line = (QBAdjustmentLine) this.lines.Entries()[index];
				if (read)
				{
					return line.LotNumber();
				}
				line.SetLotNumber(field.Value());
			}
			else if (field.IsNamed("InventorySiteName"))
			{
				if (field.IsRead())
				{
					return this.inventorySite.FullName();
				}
				this.inventorySite.SetFullName(field.Value());
			}
			else if (field.IsNamed("InventorySiteId"))
			{
				if (field.IsRead())
				{
					return this.inventorySite.ListId();
				}
				this.inventorySite.SetListId(field.Value());
			}
			else
			{
				return base.HandleSetting(field);
			}
			// Writes return an empty string so that callers can tell them apart from reads.
			return "";
		}
	}
}
