using System;

namespace rqo150v
{
	internal sealed class QBCheck: QBPurchaseTransaction
	{
		internal override System.String EntityName()
		{
			return "Check";
		}
		/// <summary>
		/// Must match the index where expenseLines is placed in CreateFields (19).
		/// </summary>
		internal override int ExpenseLineSlot()
		{
			return 19;
		}

		/// <summary>
		/// Must match the index where itemLines is placed in CreateFields (21).
		/// </summary>
		internal override int ItemLineSlot()
		{
			return 21;
		}
		internal QBRefField payee = null;
		internal QBRefField account = null;
		internal QBAddressField address = null;
		internal QBBoolField isToBePrinted = null;
		internal QBBoolField taxIncluded = null;
		internal QBRefField salesTaxCodeRef = null; //Added 6.0+
		internal QBApplyCheckToTxnField applyCheckToTxn = null;
		protected internal override void CreateFields()
		{
			// This runs first so the inherited fields placed into slots below already exist.
			base.CreateFields();
			slots = new QBField[25];
			this.slotCount = 25;
			payee = new QBRefField(this, "", "Payee", "PayeeEntityRef", 1, 1, 2);
			account = new QBRefField(this, "", "Account", "AccountRef", 0, 1, 2);
			amount = new QBMoneyField(this, "", "Amount", "Amount", 2, 2);
			address = new QBAddressField(this, "", "Address", "Address", 1, 1, 2);
			isToBePrinted = new QBBoolField(this, false, "IsToBePrinted", "IsToBePrinted", 1, 1, 2);
			base.txnDate = new QBDateField(this, "", "TransactionDate", "TxnDate", 0, 1, 2);
			salesTaxCodeRef = new QBRefField(this, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2);
			taxIncluded = new QBBoolField(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2);
			applyCheckToTxn = new QBApplyCheckToTxnField(this, "ApplyCheckToTxn", "ApplyCheckToTxn", 1, 1, 2);
			//version conditional fields -- note how they are set but unavailable until needed.
			taxIncluded.SetMinimumVersion("6.0");
			salesTaxCodeRef.SetMinimumVersion("6.0");
			applyCheckToTxn.SetMinimumVersion("7.0");
			// Address is conditional but has no minimum version of its own.
			address.MarkConditional();
			salesTaxCodeRef.MarkConditional();
			taxIncluded.MarkConditional();
			applyCheckToTxn.MarkConditional();
			//======================
			slots[0] = txnId;
			slots[1] = timeCreated;
			slots[2] = timeModified;
			slots[3] = base.editSequence;
			slots[4] = this.txnNumber;
			// Indexes are assigned out of order. Every index from 0 to 24 must be assigned exactly
			// once, or that slot stays null.
			slots[6] = payee;
			slots[8] = base.txnDate;
			slots[5] = account;
			slots[9] = amount;
			slots[10] = base.currency;
			slots[18] = clearExpenseLines;
			slots[19] = this.expenseLines;
			slots[20] = clearItemLines;
			slots[21] = itemLines;
			slots[12] = address;
			slots[11] = memo;
			slots[7] = this.refNumber;
			slots[14] = taxIncluded;
			slots[15] = salesTaxCodeRef;
			slots[13] = isToBePrinted;
			slots[22] = this.tax1Total;
			slots[23] = this.tax2Total;
			slots[24] = regionalExchangeRate;

			// Slots 16 and 17 are filled last and are the exchange rate and the ApplyCheckToTxn
			// aggregate.
			slots[16] = exchangeRate;
			slots[17] = applyCheckToTxn;
		}
		protected internal override void CheckModify()
		{
			//// ==================================
			//// BOF: Pre-Has-Id Validation
			//// ==================================
			if (! IsVersionAtLeast("6.0"))
			{
				throw new RequestException(752, "QBXMLVersion must be 6.0 or higher to modify Checks.");
			}
			//// ==================================
			//// EOF: Pre-Has-Id Validation
			//// ==================================
		}
		public QBCheck(System.Object parent, System.Object owner) :base(owner)
		{
			// ==================================
			// BOF: Handle/Assert null Parent
			// ==================================
			if (parent is ICheckOwner)
			{
				this.owner = (ICheckOwner)parent;
			}
			// ==================================
			// EOF: Handle/Assert null Parent
			// ==================================
			this.CreateFields();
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
		public System.String Address()
		{
			return address.AddressXml();
		}
		public bool IsToBePrinted()
		{
			return isToBePrinted.IsTrue();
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
		public void SetAddress(System.String value)
		{
			address.SetAddressXml(value);
		}
		public void SetIsToBePrinted(bool value)
		{
			this.isToBePrinted.SetValue(value);
		}

		protected internal override System.String HandleSetting(ConfigSetting node)
		{
			// Reads return the aggregate's subfield, and writes store the value and return an
			// empty string. The names "TxnID" and "Amount" must match the subfield names in
			// QBApplyCheckToTxnField.
			if (node.IsNamed("ApplyCheckToTxnId"))
			{
				if (node.IsRead())
				{
					//zero it out
					return applyCheckToTxn.SubFieldValue("TxnID");
				}
				else // it's a valid value.
				{
					applyCheckToTxn.SetSubFieldValue("TxnID", node.Value());
					return "";
				}
			}
			else if (node.IsNamed("ApplyCheckToTxnAmount"))
			{
				if (node.IsRead())
				{
					//zero it out
					return applyCheckToTxn.SubFieldValue("Amount");
				}
				else // it's a valid value.
				{
					applyCheckToTxn.SetSubFieldValue("Amount", node.Value());
					return "";
				}
			}
			// Every other setting falls through to the shared transaction handling.
			return base.HandleSetting(node);
		}
		}
}
