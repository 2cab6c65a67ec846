namespace rqo150v
{
	/// <summary>
	/// A deposit, its fields in the order of DepositAdd (with the returned ones in the order of
	/// DepositRet): the cash taken back (CashBackInfo) and the deposit lines.
	/// </summary>
	internal sealed class QBDeposit : QBTransactionModel
	{
		internal QBAggregateField cashBack;
		internal Lines lines;

		public QBDeposit(object owner) : base(owner)
		{
			CreateFields();
		}

		internal override string EntityName()
		{
			return "Deposit";
		}

		protected internal override void CreateFields()
		{
			cashBack = new QBAggregateField(this, "CashBack", "CashBackInfo", 1, 1, 2);
			cashBack.subFields = new QBField[]
			{
				new QBTextField(cashBack, "", "LineId", "TxnLineID", 2, 2, 0),
				new QBRefField(cashBack, "", "Account", "AccountRef", 0, 1, 2),
				new QBTextField(cashBack, "", "Memo", "Memo", 1, 1, 2, 4095),
				new QBMoneyField(cashBack, "", "Amount", "Amount", 1, 1, 2)
			};
			// The count is set from the array just built, so sub-fields can be added or removed
			// without a separate count to update.
			cashBack.subFieldCount = cashBack.subFields.Length;
			// The line list is created before slots, since slots holds it.
			lines = new Lines(this);
			QBRefField currency = new QBRefField(this, "", "Currency", "CurrencyRef", 1, 1, 2);
			// Currency and exchange rate are only for version 8.0 and later, and both are
			// conditional.
			currency.SetMinimumVersion("8.0");
			currency.MarkConditional();
			QBDecimalField exchangeRate = new QBDecimalField(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			exchangeRate.SetMinimumVersion("8.0");
			exchangeRate.MarkConditional();
			slots = new QBField[]
			{
				new QBTextField(this, "", "Id", "TxnID", 2, 0, 2),
				new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new QBIntegerField(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				new QBDateField(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new QBRefField(this, "", "DepositToAccount", "DepositToAccountRef", 0, 1, 2),
				new QBTextField(this, "", "Memo", "Memo", 1, 1, 2, 4095),
				new QBMoneyField(this, "", "Total", "DepositTotal", 2, 2, 0),
				cashBack,
				currency,
				exchangeRate,
				lines
			};
			// slotCount follows the array length, as for the cash back sub-fields.
			slotCount = slots.Length;
		}

		/// <summary>
		/// Reads the transaction type of a line as "TxnType[i]".
		/// </summary>
		protected internal override string HandleSetting(ConfigSetting option)
		{
			// A negative index falls through to the base handler. An index past the last line
			// reads as empty instead of throwing.
			if (option.IsNamed("TxnType") && option.Index() >= 0)
			{
				return option.Index() < lines.Entries().Count ? ((Line) lines.Entries()[option.Index()]).SubFieldValue("TxnType") : "";
			}
			return base.HandleSetting(option);
		}

		/// <summary>
		/// A deposit line: a received payment (PaymentTxnID) or money from an entity and account.
		/// </summary>
		internal sealed class Line : QBLine
		{
			public Line(string xml)
			{
				// The line is named before LoadXml runs, so it already has its name when its XML
				// is loaded.
				NameLine("DepositLine", 1, 1, 2);
				LoadXml(xml);
			}

			protected internal override void CreateFields()
			{
				// The same object is kept in lineId and placed in subFields. Setting either one
				// sets both.
				lineId = new QBTextField(this, "", "LineId", "TxnLineID", 2, 0, 2);
				subFields = new QBField[]
				{
					new QBTextField(this, "", "TxnType", "TxnType", 2, 2, 0),
					new QBTextField(this, "", "RefId", "TxnID", 2, 2, 0),
					lineId,
					new QBTextField(this, "", "PaymentId", "PaymentTxnID", 1, 1, 2),
					new QBTextField(this, "", "PaymentLineId", "PaymentTxnLineID", 1, 1, 2),
					new QBRefField(this, "", "Entity", "EntityRef", 1, 1, 2),
					new QBRefField(this, "", "Account", "AccountRef", 1, 1, 2),
					new QBTextField(this, "", "Memo", "Memo", 1, 1, 2, 4095),
					new QBTextField(this, "", "CheckNumber", "CheckNumber", 1, 1, 2, 11),
					new QBRefField(this, "", "PaymentMethod", "PaymentMethodRef", 1, 1, 2),
					new QBRefField(this, "", "Class", "ClassRef", 1, 1, 2),
					new QBMoneyField(this, "", "Amount", "Amount", 1, 1, 2)
				};
				subFieldCount = subFields.Length;
			}

			internal QBRefField Reference(string name)
			{
				// Only Entity, Account, PaymentMethod and Class are reference fields. Any other
				// name fails the cast.
				return (QBRefField) Field(name);
			}
		}

		internal sealed class Lines : QBLineList
		{
			public Lines(object owner) : base(owner, "DepositLine", "", "DepositLineRet", "", 1, 1, 2)
			{
			}

			public override void AddLine(string reference)
			{
				Line line = new Line(reference);
				// Each new line is given the list's return element before it is added.
				line.SetRetElement(lineRetElement);
				Entries().Add(line);
			}
		}
	}
}
