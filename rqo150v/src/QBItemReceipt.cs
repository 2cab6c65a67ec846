namespace rqo150v
{
	/// <summary>
	/// An item receipt: vendor, AP account, date, reference number and memo, the transactions linked
	/// to it, and its expense, item and item-group lines, in the order of ItemReceiptAdd (with the
	/// returned fields in the order of ItemReceiptRet).
	/// </summary>
	internal sealed class QBItemReceipt : QBVendorTransaction
	{
		public QBItemReceipt(object owner) : base(owner)
		{
			CreateFields();
		}

		internal override string EntityName()
		{
			return "ItemReceipt";
		}

		internal override int ExpenseLineSlot()
		{
			return 17;
		}

		internal override int ItemLineSlot()
		{
			return 19;
		}

		protected internal override void CreateFields()
		{
			base.CreateFields();
			amount = new QBMoneyField(this, "", "Amount", "TotalAmount", 2, 2);
			linkedTxns = new QBLinkedTxnList(this, "LinkedTxn", "", "LinkedTxn", "", 2, 2, 0);
			slots = new QBField[]
			{
				this.txnId,
				timeCreated,
				this.timeModified,
				editSequence,
				txnNumber,
				vendor,
				apAccount,
				txnDate,
				amount,
				currency,
				exchangeRate,
				refNumber,
				memo,
				isTaxIncluded,
				salesTaxCode,
				linkedTxns,
				clearExpenseLines,
				this.expenseLines,
				clearItemLines,
				this.itemLines,
				this.tax1Total,
				this.tax2Total,
				regionalExchangeRate
			};
			this.slotCount = slots.Length;
		}
	}
}
