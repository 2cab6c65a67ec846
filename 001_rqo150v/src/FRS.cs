namespace rqo150v
{
	/// <summary>
	/// Data model for one inventory adjustment transaction, holding its header fields and its
	/// collection of adjustment lines.
	/// </summary>
	internal sealed class FRS : FRX
	{
		private FSH txnId;
		private FSH timeCreated;
		private FSH timeModified;
		private FSH editSequence;
		private FSP txnNumber;
		private FPD account;
		private FPD inventorySite;
		private FSS txnDate;
		private FSH refNumber;
		private FPD customer;
		private FPD classRef;
		private FSH memo;
		private FRH lines;
		private int lastIndex;

		internal override string KG()
		{
			return "InventoryAdjustment";
		}

		public FRS(object source, object owner) : base(owner)
		{
			// Anything that is not an FXg source is ignored, which leaves bqd unset; fields are
			// set up in both cases.
			bool flag = !(source is FXg);
			if (!flag)
			{
				this.bqd = (FXg) source;
			}
			Kz();
		}

		protected internal override void Kz()
		{
			// The array has 13 slots, exactly one per field added below, so adding a field means
			// enlarging it.
			this.K = new FRl[13];
			this.txnId = new FSH(this, "", "Id", "TxnID", 2, 2, 0);
			this.timeCreated = new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0);
			this.timeModified = new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0);
			this.editSequence = new FSH(this, "", "EditSequence", "EditSequence", 2, 2, 2, 16);
			this.txnNumber = new FSP(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0);
			this.account = new FPD(this, "", "Account", "AccountRef", 0, 2, 2);
			this.inventorySite = new FPD(this, "", "InventorySite", "InventorySiteRef", 1, 2, 2);
			this.txnDate = new FSS(this, "", "TransactionDate", "TxnDate", 1, 2, 2);
			this.refNumber = new FSH(this, "", "RefNumber", "RefNumber", 1, 2, 2, 20);
			this.customer = new FPD(this, "", "Customer", "CustomerRef", 1, 2, 2);
			this.classRef = new FPD(this, "", "Class", "ClassRef", 1, 2, 2);
			this.memo = new FSH(this, "", "Memo", "Memo", 1, 2, 2, 4095);
			this.lines = new FRH(this, "InventoryAdjustmentLine", "", "InventoryAdjustmentLineRet", "", 0, 2, 2);
			this.s = 0;
			this.K[this.s++] = this.txnId;
			this.K[this.s++] = this.timeCreated;
			this.K[this.s++] = this.timeModified;
			this.K[this.s++] = this.editSequence;
			this.K[this.s++] = this.txnNumber;
			this.K[this.s++] = this.account;
			// The order of K sets the order of elements in the built XML, so inventorySite follows
			// refNumber here even though it is created earlier.
			this.K[this.s++] = this.txnDate;
			this.K[this.s++] = this.refNumber;
			this.K[this.s++] = this.inventorySite;
			this.K[this.s++] = this.customer;
			this.K[this.s++] = this.classRef;
			this.K[this.s++] = this.memo;
			this.K[this.s++] = this.lines;
			// The lines collection is the last entry, so lastIndex points at it; xL returns this
			// index.
			this.lastIndex = this.s - 1;
		}

		public override void Kq(string version)
		{
			// Versions below 2.0 are rejected before the base class stores the version.
			bool supported = FRv.W(version, "2.0");
			if (!supported)
			{
				throw new FHE(752, "The AdjustInventory component requires that QBXMLVersion be 2.0 or higher.");
			}
			base.Kq(version);
		}

		public string X()
		{
			return this.txnId.Y();
		}

		public string U()
		{
			return this.account.W();
		}

		public string S()
		{
			return this.account.D();
		}

		public string D()
		{
			return this.classRef.D();
		}

		public string k()
		{
			return this.classRef.W();
		}

		public string l()
		{
			return this.customer.W();
		}

		public string a()
		{
			return this.customer.D();
		}

		public string i()
		{
			return this.memo.Y();
		}

		public string Q()
		{
			return this.refNumber.Y();
		}

		public string W()
		{
			return this.txnDate.Y();
		}

		public void c(string value)
		{
			this.account.i(value);
		}

		public void a(string value)
		{
			this.account.l(value);
		}

		public void h(string value)
		{
			this.classRef.l(value);
		}

		public void B(string value)
		{
			this.classRef.i(value);
		}

		public void f(string value)
		{
			this.customer.i(value);
		}

		public void W(string value)
		{
			this.customer.l(value);
		}

		public void i(string value)
		{
			this.refNumber.S(value);
		}

		public void k(string value)
		{
			this.txnDate.S(value);
		}

		public void Q(string value)
		{
			this.memo.S(value);
		}

		internal override int xj()
		{
			// -1 indicates that this class has no slot of the kind xj reports; FRz treats -1 from
			// xL the same way.
			return -1;
		}

		internal override int xL()
		{
			return this.lastIndex;
		}

		public yFR p()
		{
			return this.lines.f();
		}

		protected internal override string KH(yDH field)
		{
			int index;
			// A lot number is routed to the line at the given index in the adjustment line
			// collection. A read returns the value there, and a write stores it on that line.
			if (field.f("Adjustments.LotNumber"))
			{
				index = field.Q();
				bool read = field.W();
				FRP line = (FRP) this.lines.f().Q(index);
				if (read)
				{
					return line.t();
				}
				line.Q(field.l());
			}
			else if (field.f("InventorySiteName"))
			{
				if (field.W())
				{
					return this.inventorySite.W();
				}
				this.inventorySite.i(field.l());
			}
			else if (field.f("InventorySiteId"))
			{
				if (field.W())
				{
					return this.inventorySite.D();
				}
				this.inventorySite.l(field.l());
			}
			else
			{
				return base.KH(field);
			}
			// Writes return an empty string so that callers can tell them apart from reads.
			return "";
		}
	}
}
