using System;

namespace rqo150v
{
	internal abstract class QBCreditCardTransaction: QBPurchaseTransaction
	{
		internal QBRefField payee;
		internal QBRefField account;

		/// <summary>
		/// Must equal the index where CreateFields stores expenseLines (16).
		/// </summary>
		internal override int ExpenseLineSlot()
		{
			return 16;
		}

		/// <summary>
		/// Must equal the index where CreateFields stores itemLines (18).
		/// </summary>
		internal override int ItemLineSlot()
		{
			return 18;
		}
		protected internal override void CreateFields()
		{
			
			// The array length and slotCount must agree, and every index from 0 to 21 is filled
			// below.
			base.slots = new QBField[22];
			this.slotCount = 22;

			// Runs after the array exists and before the assignments below, which place fields it
			// creates, such as txnId and refNumber.
			base.CreateFields();	// Set up base fields
			// Now the specific ones
			payee = new QBRefField(this, "", "Payee", "PayeeEntityRef", 1, 1, 2);
			account = new QBRefField(this, "", "Account", "AccountRef", 0, 1, 2);
			// Replaces whatever date field the base created, so slot 7 holds this one.
			base.txnDate = new QBDateField(this, "", "TransactionDate", "TxnDate", 1, 1, 2);
			amount = new QBMoneyField(this, "", "Amount", "Amount", 2, 2);

			base.slots[0] = txnId;
			base.slots[4] = this.txnNumber;
			base.slots[6] = payee;
			base.slots[5] = account;
			base.slots[10] = this.refNumber;
			base.slots[7] = base.txnDate;
			base.slots[15] = clearExpenseLines;
			base.slots[16] = this.expenseLines;
			base.slots[17] = clearItemLines;
			base.slots[18] = itemLines;
			base.slots[8] = amount;
			base.slots[9] = currency;
			base.slots[11] = memo;
			base.slots[12] = this.isTaxIncluded;
			base.slots[13] = this.salesTaxCode;
			base.slots[1] = timeCreated;
			base.slots[2] = base.timeModified;
			base.slots[3] = editSequence;
			base.slots[19] = this.tax1Total;
			base.slots[20] = this.tax2Total;
			base.slots[21] = regionalExchangeRate;

			//======================

			base.slots[14] = exchangeRate;
		}
		public QBCreditCardTransaction(System.Object owner) :base(owner)
		{
			// CreateFields is virtual and runs here, before the body of any further derived
			// constructor.
			CreateFields();
		}
		protected internal override void CheckModify()
		{
			//// ==================================
			//// BOF: Pre-Has-Id Validation
			//// ==================================
			if (! IsVersionAtLeast("6.0"))
			{
				throw new RequestException(752, "QBXMLVersion must be 6.0 or higher to modify Credit Card transactions.");
			}
			//// ==================================
			//// EOF: Pre-Has-Id Validation
			//// ==================================
		}
		public System.String PayeeName()
		{
			return payee.FullName();
		}
		public System.String PayeeId()
		{
			return payee.ListId();
		}
		public System.String AccountName()
		{
			return account.FullName();
		}

		public System.String AccountId()
		{
			return account.ListId();
		}
		public void SetPayeeName(System.String value)
		{
			payee.SetFullName(value);
		}
		public void SetPayeeId(System.String value)
		{
			payee.SetListId(value);
		}
		public void SetAccountName(System.String value)
		{
			account.SetFullName(value);
		}
		public void SetAccountId(System.String value)
		{
			account.SetListId(value);
		}

	}
}
