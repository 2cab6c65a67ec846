namespace rqo150v
{
	/// <summary>
	/// A journal entry, its fields in the order of JournalEntryAdd (with the returned ones in the order
	/// of JournalEntryRet), and its debit and credit lines.
	/// </summary>
	internal sealed class QBJournalEntry : FRX
	{
		internal FPk adjustment;
		internal Lines lines;

		public QBJournalEntry(object owner) : base(owner)
		{
			Kz();
		}

		internal override string KG()
		{
			return "JournalEntry";
		}

		protected internal override void Kz()
		{
			adjustment = new FPk(this, 0, "IsAdjustment", "IsAdjustment", 1, 1, 2);
			lines = new Lines(this);
			FPy homeCurrency = new FPy(this, false, "IsHomeCurrencyAdjustment", "IsHomeCurrencyAdjustment", 1, 2, 2);
			FPD currency = new FPD(this, "", "Currency", "CurrencyRef", 1, 2, 2);
			FPF exchangeRate = new FPF(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			foreach (FRl field in new FRl[] { homeCurrency, currency, exchangeRate })
			{
				field.R("8.0");
				field.t();
			}
			K = new FRl[]
			{
				new FSH(this, "", "Id", "TxnID", 2, 0, 2),
				new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new FSP(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0),
				new FSS(this, "", "TransactionDate", "TxnDate", 1, 1, 2),
				new FSH(this, "", "RefNumber", "RefNumber", 1, 1, 2, 11),
				adjustment,
				homeCurrency,
				currency,
				exchangeRate,
				lines
			};
			s = K.Length;
		}

		/// <summary>
		/// A debit (type 0) or credit (type 1) line: JournalDebitLine or JournalCreditLine on add,
		/// JournalLineMod with its JournalLineType on modify.
		/// </summary>
		internal sealed class Line : FRg
		{
			internal int type;

			public Line(string xml)
			{
				g("JournalLine", 1, 1, 2);
				KG(xml);
			}

			protected internal override void xw()
			{
				bsk = new FSH(this, "", "LineId", "TxnLineID", 2, 0, 2);
				bsj = new FRl[]
				{
					bsk,
					new FPD(this, "", "Account", "AccountRef", 0, 1, 2),
					new FXv(this, "", "Amount", "Amount", 1, 1, 2),
					new FSH(this, "", "Memo", "Memo", 1, 1, 2, 4095),
					new FPD(this, "", "Entity", "EntityRef", 1, 1, 2),
					new FPD(this, "", "Class", "ClassRef", 1, 1, 2),
					new FPD(this, "", "TaxItem", "ItemSalesTaxRef", 1, 1, 2),
					new FSH(this, "", "BillableStatus", "BillableStatus", 1, 1, 2)
				};
				J = bsj.Length;
			}

			private string Kind()
			{
				return type == 0 ? "Debit" : "Credit";
			}

			public override string xP()
			{
				return "<Journal" + Kind() + "Line>";
			}

			public override string xr()
			{
				return "</Journal" + Kind() + "Line>";
			}

			public override string xo()
			{
				return "<JournalLineMod>";
			}

			public override string xC()
			{
				return "</JournalLineMod>";
			}

			internal override string xy()
			{
				string xml = base.xy();
				if (L != 1 || xml.Length == 0)
				{
					return xml;
				}
				int afterId = xml.IndexOf("</TxnLineID>") + "</TxnLineID>".Length;
				return xml.Substring(0, afterId) + "<JournalLineType>" + Kind() + "</JournalLineType>" + xml.Substring(afterId);
			}

			internal FPD Reference(string name)
			{
				return (FPD) Field(name);
			}
		}

		internal sealed class Lines : FRi
		{
			public Lines(object owner) : base(owner, "JournalLine", "", "JournalDebitLineRet", "JournalCreditLineRet", 0, 1, 2)
			{
			}

			public override void xs(string reference)
			{
				f().Add(new Line(reference));
			}

			/// <summary>
			/// Debit lines come back as JournalDebitLineRet, credit lines as JournalCreditLineRet.
			/// </summary>
			internal override void Load(FHg document)
			{
				f().Clear();
				foreach (yut child in document.m())
				{
					if (child.Q() == p || child.Q() == I)
					{
						xs(child.S());
						((Line) f()[f().Count - 1]).type = child.Q() == p ? 0 : 1;
					}
				}
			}
		}
	}
}
