namespace rqo150v
{
	/// <summary>
	/// A journal entry, its fields in the order of JournalEntryAdd (with the returned ones in the order
	/// of JournalEntryRet), and its debit and credit lines.
	/// </summary>
	internal sealed class QBJournalEntry : QBTransactionModel
	{
		internal QBOptionalBoolField adjustment;
		internal Lines lines;

		public QBJournalEntry(object owner) : base(owner)
		{
			CreateFields();
		}

		internal override string EntityName()
		{
			return "JournalEntry";
		}

		protected internal override void CreateFields()
		{
			// The adjustment starts in state 0 (not set), so IsAdjustment is written only after a
			// caller sets it.
			adjustment = new QBOptionalBoolField(this, 0, "IsAdjustment", "IsAdjustment", 1, 1, 2);
			lines = new Lines(this);
			QBBoolField homeCurrency = new QBBoolField(this, false, "IsHomeCurrencyAdjustment", "IsHomeCurrencyAdjustment", 1, 2, 2);
			QBRefField currency = new QBRefField(this, "", "Currency", "CurrencyRef", 1, 2, 2);
			QBDecimalField exchangeRate = new QBDecimalField(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			// The multicurrency fields are known from version 8.0 and are marked conditional, so
			// below that version they are refused when set.
			foreach (QBField field in new QBField[] { homeCurrency, currency, exchangeRate })
			{
				field.SetMinimumVersion("8.0");
				field.MarkConditional();
			}
			// The slot order is the element order of the entry. The lines come last, after the
			// header fields.
			slots = new QBField[]
			{
				new QBTextField(this, "", "Id", "TxnID", 2, 0, 2),
				new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new QBIntegerField(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				new QBDateField(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new QBTextField(this, "", "RefNumber", "RefNumber", 1, 1, 2, 11),
				adjustment,
				homeCurrency,
				currency,
				exchangeRate,
				lines
			};
			slotCount = slots.Length;
		}

		/// <summary>
		/// A debit (type 0) or credit (type 1) line: JournalDebitLine or JournalCreditLine on add,
		/// JournalLineMod with its JournalLineType on modify.
		/// </summary>
		internal sealed class Line : QBLine
		{
			/// <summary>
			/// 0 is a debit. Kind() writes every other value as a credit, so 1 and, for example, 7
			/// give the same element names.
			/// </summary>
			internal int type;

			public Line(string xml)
			{
				NameLine("JournalLine", 1, 1, 2);
				LoadXml(xml);
			}

			protected internal override void CreateFields()
			{
				lineId = new QBTextField(this, "", "LineId", "TxnLineID", 2, 0, 2);
				subFields = new QBField[]
				{
					lineId,
					new QBRefField(this, "", "Account", "AccountRef", 0, 1, 2),
					new QBMoneyField(this, "", "Amount", "Amount", 1, 1, 2),
					new QBTextField(this, "", "Memo", "Memo", 1, 1, 2, 4095),
					new QBRefField(this, "", "Entity", "EntityRef", 1, 1, 2),
					new QBRefField(this, "", "Class", "ClassRef", 1, 1, 2),
					new QBRefField(this, "", "TaxItem", "ItemSalesTaxRef", 1, 1, 2),
					new QBTextField(this, "", "BillableStatus", "BillableStatus", 1, 1, 2)
				};
				subFieldCount = subFields.Length;
			}

			private string Kind()
			{
				return type == 0 ? "Debit" : "Credit";
			}

			public override string AddStartTag()
			{
				return "<Journal" + Kind() + "Line>";
			}

			public override string AddEndTag()
			{
				return "</Journal" + Kind() + "Line>";
			}

			public override string ModStartTag()
			{
				return "<JournalLineMod>";
			}

			public override string ModEndTag()
			{
				return "</JournalLineMod>";
			}

			internal override string ElementXml()
			{
				string xml = base.ElementXml();
				// Only a Mod line carries JournalLineType; add lines show their kind through the
				// element name instead.
				if (requestKind != 1 || xml.Length == 0)
				{
					return xml;
				}
				// The type is inserted directly after the line ID, which a Mod line must contain.
				// For example, "<JournalLineMod><TxnLineID>5</TxnLineID><AccountRef>…" becomes
				// "…</TxnLineID><JournalLineType>Debit</JournalLineType><AccountRef>…".
				int afterId = xml.IndexOf("</TxnLineID>") + "</TxnLineID>".Length;
				return xml.Substring(0, afterId) + "<JournalLineType>" + Kind() + "</JournalLineType>" + xml.Substring(afterId);
			}

			internal QBRefField Reference(string name)
			{
				// The cast holds only for names of reference sub-fields: Account, Entity, Class
				// and TaxItem.
				return (QBRefField) Field(name);
			}
		}

		internal sealed class Lines : QBLineList
		{
			/// <summary>
			/// The slot the base class keeps for the returned group element holds the credit-line
			/// name here, so lineRetElement means debit and groupRetElement means credit.
			/// </summary>
			public Lines(object owner) : base(owner, "JournalLine", "", "JournalDebitLineRet", "JournalCreditLineRet", 0, 1, 2)
			{
			}

			public override void AddLine(string reference)
			{
				// type starts at 0, so every added line is a debit until it is set otherwise.
				Entries().Add(new Line(reference));
			}

			/// <summary>
			/// Debit lines come back as JournalDebitLineRet, credit lines as JournalCreditLineRet.
			/// </summary>
			internal override void Load(XmlPathDocument document)
			{
				Entries().Clear();
				foreach (ParsedElement child in document.ChildElements())
				{
					if (child.Name() == lineRetElement || child.Name() == groupRetElement)
					{
						AddLine(child.InnerXml());
						((Line) Entries()[Entries().Count - 1]).type = child.Name() == lineRetElement ? 0 : 1;
					}
				}
			}
		}
	}
}
