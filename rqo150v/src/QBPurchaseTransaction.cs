using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// Shared fields for bill-like transactions: IDs, memo, tax totals, exchange rate, currency,
	/// item and expense lines, and clear flags.
	/// </summary>
	internal abstract class QBPurchaseTransaction : QBTransactionWithLines
	{
		internal QBTextField txnId;
		internal QBIntegerField txnNumber;
		internal QBTextField timeCreated;
		internal QBTextField timeModified;
		internal QBTextField editSequence;
		internal QBDateField txnDate;
		internal QBTextField memo;
		internal QBMoneyField amount;
		internal QBTextField refNumber;
		internal QBBoolField isTaxIncluded;
		internal QBRefField salesTaxCode;
		internal QBPurchaseItemLineList itemLines;
		internal QBBoolField clearItemLines;
		internal QBBoolField clearExpenseLines;
		internal QBRefField currency;

		public QBPurchaseTransaction(object owner) : base(owner)
		{
		}

		protected internal override void CreateFields()
		{
			this.txnId = new QBTextField(this, "", "Id", "TxnID", 2, 0, 2);
			this.timeCreated = new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0);
			this.timeModified = new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0);
			this.editSequence = new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16);
			this.txnNumber = new QBIntegerField(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0);
			this.refNumber = new QBTextField(this, "", "RefNumber", "RefNumber", 1, 1, 2, 20);
			this.itemLines = new QBPurchaseItemLineList(this, "ItemLine", "ItemGroupLine", "ItemLineRet", "ItemGroupLineRet", 1, 1, 2);
			// Expense lines have no group form, so their group names are empty.
			base.expenseLines = new QBExpenseLineList(this, "ExpenseLine", "", "ExpenseLineRet", "", 1, 1, 2);
			this.memo = new QBTextField(this, "", "Memo", "Memo", 1, 1, 2, 4095);
			base.tax1Total = new QBMoneyField(this, "", "Tax1Total", "Tax1Total", 1, 1, 2);
			base.tax2Total = new QBMoneyField(this, "", "Tax2Total", "Tax2Total", 1, 1, 2);
			// Two fields share the ExchangeRate names. The text one takes the CA version rules
			// below, and the decimal one takes 8.0.
			this.regionalExchangeRate = new QBTextField(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			this.exchangeRate = new QBDecimalField(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			this.currency = new QBRefField(this, "", "Currency", "CurrencyRef", 2, 2, 0);
			// The first call sets a version rule to CA2.0 for the tax totals and exchange rate. A
			// second call on each then sets a different version string.
			base.tax1Total.SetMinimumVersion("CA2.0");
			base.tax2Total.SetMinimumVersion("CA2.0");
			this.regionalExchangeRate.SetMinimumVersion("CA2.0");
			base.tax1Total.SetSecondVersion("CA3.0");
			base.tax2Total.SetSecondVersion("CA3.0");
			this.regionalExchangeRate.SetSecondVersion("CA3.0");
			this.exchangeRate.SetMinimumVersion("8.0");
			this.currency.SetMinimumVersion("8.0");
			// These two are created after the version rules above and get their own rule of 6.0.
			this.isTaxIncluded = new QBBoolField(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2);
			this.salesTaxCode = new QBRefField(this, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2);
			this.isTaxIncluded.SetMinimumVersion("6.0");
			this.salesTaxCode.SetMinimumVersion("6.0");
			this.isTaxIncluded.MarkConditional();
			this.salesTaxCode.MarkConditional();
			this.currency.MarkConditional();
			this.clearItemLines = new QBBoolField(this, false, "ClearItemLines", "ClearItemLines", 2, 1, 2);
			this.clearExpenseLines = new QBBoolField(this, false, "ClearExpenseLines", "ClearExpenseLines", 2, 1, 2);
		}

		public string TxnId()
		{
			return this.txnId.Value();
		}

		public string TxnDate()
		{
			return this.txnDate.Value();
		}

		public string Memo()
		{
			return this.memo.Value();
		}

		public string RefNumber()
		{
			return this.refNumber.Value();
		}

		public string Amount()
		{
			return this.amount.Value();
		}

		public override ArrayList ItemLines()
		{
			return this.itemLines.Entries();
		}

		public bool IsClearItemLines()
		{
			return this.clearItemLines.IsTrue();
		}

		public bool IsClearExpenseLines()
		{
			return this.clearExpenseLines.IsTrue();
		}

		public void SetTxnDate(string value)
		{
			this.txnDate.SetValue(value);
		}

		public void SetMemo(string value)
		{
			this.memo.SetValue(value);
		}

		public void SetRefNumber(string value)
		{
			this.refNumber.SetValue(value);
		}

		public void SetClearItemLinesFlag(bool value)
		{
			this.clearItemLines.SetValue(value);
		}

		public void SetClearExpenseLinesFlag(bool value)
		{
			this.clearExpenseLines.SetValue(value);
		}

		/// <summary>
		/// This returns false when there is no item line collection, no matter what the flag says.
		/// </summary>
		public bool ClearsItemLines()
		{
			bool result;
			// ItemLines() can be overridden, so the null check guards the read of the flag.
			bool flag = !(this.ItemLines() == null);
			if (!flag)
			{
				result = false;
			}
			else
			{
				result = this.IsClearItemLines();
			}
			return result;
		}

		/// <summary>
		/// Setting true raises ClearItemLines and empties the local item lines. Setting false does
		/// nothing, so once the flag is set it is never cleared here.
		/// </summary>
		public void SetClearItemLines(bool value)
		{
			bool flag = !value || this.ItemLines() == null;
			if (!flag)
			{
				// The flag is raised even when the list is already empty, so it reads true even
				// with no local lines.
				this.SetClearItemLinesFlag(true);
				this.ItemLines().Clear();
			}
		}

		public bool ClearsExpenseLines()
		{
			bool result;
			bool flag = !(this.ExpenseLines() == null);
			if (!flag)
			{
				result = false;
			}
			else
			{
				result = this.IsClearExpenseLines();
			}
			return result;
		}

		/// <summary>
		/// This mirrors S for expense lines: true sets the flag and empties the collection, and
		/// false is ignored.
		/// </summary>
		public void SetClearExpenseLines(bool value)
		{
			bool flag = !value || this.ExpenseLines() == null;
			if (!flag)
			{
				this.SetClearExpenseLinesFlag(true);
				this.ExpenseLines().Clear();
			}
		}

		protected internal override string HandleSetting(ConfigSetting field)
		{
			int index;
			QBItemLine line;
			if (field.IsNamed("ClearExpenseLinesFlag"))
			{
				if (field.IsRead())
				{
					// Reads answer with a capital letter, "True" or "False".
					return (this.ClearsExpenseLines() ? "True" : "False");
				}
				// Writes go through SetClearExpenseLines, so writing false never lowers a flag
				// already raised.
				this.SetClearExpenseLines(field.BoolValue());
			}
			else if (field.IsNamed("ClearItemLinesFlag"))
			{
				if (field.IsRead())
				{
					return (this.ClearsItemLines() ? "True" : "False");
				}
				this.SetClearItemLines(field.BoolValue());
			}
			else if (field.IsNamed("ItemLineLinkToTxnId"))
			{
				index = field.Index();
				// An index outside the range is silently ignored, so both reads and writes fall
				// through to return an empty string.
				if (index >= 0 && index < this.itemLines.Entries().Count)
				{
					// The entry must be a QBItemLine. An item-group line at this index makes the
					// cast throw.
					line = (QBItemLine) this.itemLines.Entries()[index];
					if (field.IsRead())
					{
						return line.LinkToTxnId();
					}
					line.SetLinkToTxnId(field.Value());
				}
			}
			else if (field.IsNamed("ItemLineLinkToTxnLineId"))
			{
				index = field.Index();
				if (index >= 0 && index < this.itemLines.Entries().Count)
				{
					line = (QBItemLine) this.itemLines.Entries()[index];
					if (field.IsRead())
					{
						return line.LinkToTxnLineId();
					}
					line.SetLinkToTxnLineId(field.Value());
				}
			}
			else if (field.IsNamed("ItemLineSerialNumber") || field.IsNamed("LineItems.SerialNumber"))
			{
				index = field.Index();
				if (index >= 0 && index < this.itemLines.Entries().Count)
				{
					line = (QBItemLine) this.itemLines.Entries()[index];
					if (field.IsRead())
					{
						return line.SerialNumber();
					}
					line.SetSerialNumber(field.Value());
				}
			}
			else if (field.IsNamed("ItemLineLotNumber") || field.IsNamed("LineItems.LotNumber"))
			{
				index = field.Index();
				if (index >= 0 && index < this.itemLines.Entries().Count)
				{
					line = (QBItemLine) this.itemLines.Entries()[index];
					if (field.IsRead())
					{
						return line.LotNumber();
					}
					line.SetLotNumber(field.Value());
				}
			}
			else
			{
				// Every other setting is left to the base class.
				return base.HandleSetting(field);
			}
			// Writes, and indexes outside the range, end here with "".
			return "";
		}
	}
}
