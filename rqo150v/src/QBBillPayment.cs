using System;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// A bill payment made either by check or by credit card. The payment method decides the entity
	/// name and which account fields an add requires.
	/// </summary>
	internal sealed class QBBillPayment: QBTransactionModel
	{
		public QBBillPayment(System.Object parent, System.Object owner) :base(owner)
		{
			// ==================================
			// BOF: Handle/Assert null Parent
			// ==================================
			if (parent is IBillPaymentOwner)
			{
				this.owner = (IBillPaymentOwner)parent;
			}
			// ==================================
			// EOF: Handle/Assert null Parent
			// ==================================
			this.CreateFields();
		}


		internal override System.String EntityName()
		{
			// PaymentMethod 0 yields "BillPaymentCheck" and 1 yields "BillPaymentCreditCard", so
			// SetPaymentMethod changes the request element.
			return "BillPayment" + (this.PaymentMethod() == 0?"Check":"CreditCard");
		}
		/// <summary>
		/// A bill payment has no expense or item line collections, so both slot lookups return -1.
		/// </summary>
		internal override int ExpenseLineSlot()
		{
			return -1;
		}
		internal override int ItemLineSlot()
		{
			return -1;
		}
		private QBTextField txnId = null;
		private QBTextField timeCreated = null;
		private QBTextField timeModified = null;
		private QBTextField editSequence = null;
		private QBIntegerField txnNumber = null;
		private QBRefField payeeEntity = null;
		private QBRefField apAccount = null;
		private QBDateField txnDate = null;
		private QBRefField bankAccount = null;
		private QBRefField creditCardAccount = null;
		private QBMoneyField amount = null;
		private QBRefField currency = null;
		private QBBoolField isToBePrinted = null;
		private QBTextField refNumber = null;
		private QBTextField memo = null;
		private QBAppliedToTxnList appliedToTxn = null;
		private QBAddressField address = null;
		private QBAddressField addressBlock = null;
		private int paymentMethod = 0; //0 = Check, 1 = Credit Card
		/// <summary>
		/// Stays -1 until CreateFields records the slot, so SlotMode can recognise the print flag
		/// by index.
		/// </summary>
		private int isToBePrintedIndex = -1;
		protected internal override void CreateFields()
		{
			// slotCount is reset to 0 below and rebuilt by increment. The 19 assignments must
			// match this array length.
			slots = new QBField[19];
			slotCount = 19;
			//indexers: 0id,1time created,2time mod,3edit seq,4, 5payee,6account,7txn date,8bank acct,9ccacct,10amount,11currency,12exchange rate,13to be printed,14ref number,15memo,16applied to txn, 17,18, address, address block.
			txnId = new QBTextField(this, "", "Id", "TxnID", 2, 0, 0);
			timeCreated = new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0);
			timeModified = new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0);
			editSequence = new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 0);
			txnNumber = new QBIntegerField(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0);
			payeeEntity = new QBRefField(this, "", "PayeeEntity", "PayeeEntityRef", 0, 2, 2);
			apAccount = new QBRefField(this, "", "APAccount", "APAccountRef", 1, 2, 2);
			txnDate = new QBDateField(this, "", "TxnDate", "TxnDate", 1, 1, 2);
			bankAccount = new QBRefField(this, "", "BankAccount", "BankAccountRef", 0, 1);
			creditCardAccount = new QBRefField(this, "", "CreditCardAccount", "CreditCardAccountRef", 0, 2, 2);
			amount = new QBMoneyField(this, "", "Amount", "Amount", 2, 1, 2);
			currency = new QBRefField(this, "", "Currency", "CurrencyRef", 2, 2);
			// ExchangeRate and Currency need QBXML 8.0; Currency is also conditional.
			exchangeRate = new QBDecimalField(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			isToBePrinted = new QBBoolField(this, false, "IsToBePrinted", "IsToBePrinted", 1, 3, 2);
			refNumber = new QBTextField(this, "", "RefNumber", "RefNumber", 1, 1, 2);
			memo = new QBTextField(this, "", "Memo", "Memo", 1, 1, 2);
			address = new QBAddressField(this, "", "Address", "Address", 2, 2);
			addressBlock = new QBAddressField(this, "", "AddressBlock", "AddressBlock", 2, 2);
			appliedToTxn = new QBAppliedToTxnList(this, "AppliedToTxn", "", "AppliedToTxnRet", "", 0, 1, 2);
			addressBlock.SetReadOnly(true);
			exchangeRate.SetMinimumVersion("8.0");
			currency.SetMinimumVersion("8.0");
			currency.MarkConditional();
			//======================
			// QBTransactionModel INDEXERS
			slotCount = 0;
			slots[slotCount++] = txnId;
			slots[slotCount++] = timeCreated;
			slots[slotCount++] = timeModified;
			slots[slotCount++] = editSequence;
			slots[slotCount++] = txnNumber;
			slots[slotCount++] = payeeEntity;
			slots[slotCount++] = apAccount;
			slots[slotCount++] = txnDate;
			slots[slotCount++] = bankAccount;
			slots[slotCount++] = creditCardAccount;
			slots[slotCount++] = amount;
			slots[slotCount++] = currency;
			slots[slotCount++] = exchangeRate;
			slots[slotCount++] = isToBePrinted;
			// Read right after the increment, so this is the print flag's index, 13.
			this.isToBePrintedIndex = slotCount - 1;
			slots[slotCount++] = refNumber;
			slots[slotCount++] = memo;
			slots[slotCount++] = this.appliedToTxn;
			slots[slotCount++] = address;
			slots[slotCount++] = addressBlock;
			//======================
			SetPaymentMethod(0);
		}
		/// <summary>
		/// Modifying needs QBXML 6.0, and only check payments can be modified. Credit card payments
		/// are rejected with 421.
		/// </summary>
		protected internal override void CheckModify()
		{
			//// ==================================
			//// BOF: Pre-Has-Id Validation
			//// ==================================
			//Not by ID so don't call base version
			if (! IsVersionAtLeast("6.0"))
			{
				throw new RequestException(752, "QBXMLVersion must be 6.0 or higher to modify BillPayments.");
			}
			if (PaymentMethod() != 0)
				throw new RequestException(421, "Updates are only allowed for the 'Check' PaymentMethod.");
			//// ==================================
			//// EOF: Pre-Has-Id Validation
			//// ==================================
		}
		/// <summary>
		/// The version is checked before base.SetVersion, so a rejected version is never stored.
		/// </summary>
		public override void SetVersion(System.String version)
		{
			// Forbid less than 2.0
			if (! QBConnection.IsAtLeast(version, "2.0"))
			{
				throw new RequestException(752, "The BillPayment component requires that QBXMLVersion be 2.0 or higher.");
			}
			base.SetVersion(version);
		}
		public override void Add()
		{
			// A check needs either the print flag or a reference number before base.Add runs.
			// Credit card payments skip this test.
			if (PaymentMethod() == 0)
			{
				if (!(isToBePrinted.HasValue() || refNumber.HasValue()))
				{
					throw new RequestException(201, "You must set IsToBePrinted or RefNumber when adding Bill Payment Check transactions.");
				}
			}
			base.Add();
		}
		/// <summary>
		/// For the print-flag slot, state 1 gives 2 when RefNumber has a value, and otherwise 1.
		/// Every other state also gives 1. All other slots use the base rule.
		/// </summary>
		protected internal override int SlotMode(int index, int state)
		{
			// Cross check IsToBePrinted against RefNumber
			if (index == this.isToBePrintedIndex)
			{
				if (state == 1 && refNumber.HasValue())
				{
					return 2;
				}
				return 1;
			}
			return base.SlotMode(index, state);
		}
		public int PaymentMethod()
		{
			return paymentMethod;
		}
		public System.String TxnId()
		{
			return txnId.Value();
		}
		public System.String APAccountId()
		{
			return apAccount.ListId();
		}
		public System.String APAccountName()
		{
			return apAccount.FullName();
		}
		public System.String BankAccountId()
		{
			return bankAccount.ListId();
		}
		public System.String BankAccountName()
		{
			return bankAccount.FullName();
		}
		public System.String CreditCardAccountId()
		{
			return creditCardAccount.ListId();
		}
		public System.String CreditCardAccountName()
		{
			return creditCardAccount.FullName();
		}
		public bool IsToBePrinted()
		{
			return isToBePrinted.IsTrue();
		}
		public System.String Memo()
		{
			return memo.Value();
		}
		public System.String PayeeEntityId()
		{
			return payeeEntity.ListId();
		}
		public System.String PayeeEntityName()
		{
			return payeeEntity.FullName();
		}
		public System.String RefNumber()
		{
			return refNumber.Value();
		}
		public System.String TxnDate()
		{
			return txnDate.Value();
		}
		public System.String Amount()
		{
			return amount.Value();
		}
		public System.String Address()
		{
			return address.AddressXml();
		}

		public void SetAPAccountId(System.String value)
		{
			apAccount.SetListId(value);
		}
		public void SetAPAccountName(System.String value)
		{
			apAccount.SetFullName(value);
		}
		public void SetBankAccountId(System.String value)
		{
			bankAccount.SetListId(value);
		}
		public void SetBankAccountName(System.String value)
		{
			bankAccount.SetFullName(value);
		}
		public void SetCreditCardAccountId(System.String value)
		{
			creditCardAccount.SetListId(value);
		}
		public void SetCreditCardAccountName(System.String value)
		{
			creditCardAccount.SetFullName(value);
		}
		/// <summary>
		/// For checks, setting the print flag resets RefNumber to its initial value. The flag and
		/// the number exclude each other, and the last one set wins.
		/// </summary>
		public void SetIsToBePrinted(bool value)
		{
			isToBePrinted.SetValue(value);
			if (paymentMethod == 0)
				refNumber.LoadXml(refNumber.InitialValue());
		}
		public void SetMemo(System.String value)
		{
			memo.Store(value);
		}
		public void SetPayeeEntityId(System.String value)
		{
			payeeEntity.SetListId(value);
		}
		public void SetPayeeEntityName(System.String value)
		{
			payeeEntity.SetFullName(value);
		}
		/// <summary>
		/// For checks, storing a reference number clears the print flag, the mirror of
		/// SetIsToBePrinted.
		/// </summary>
		public void SetRefNumber(System.String value)
		{
			refNumber.Store(value);
			if (paymentMethod == 0)
				isToBePrinted.Clear();
		}
		public void SetTxnDate(System.String value)
		{
			txnDate.Store(value);
		}
		/// <summary>
		/// Check and credit card swap the add modes of the bank and credit card accounts, and also
		/// of RefNumber and IsToBePrinted.
		/// </summary>
		public void SetPaymentMethod(int value)
		{
			switch (value)
			{
				case 0:		// check
					bankAccount.SetAddMode(0);
					creditCardAccount.SetAddMode(2);
					refNumber.SetAddMode(1);
					isToBePrinted.SetAddMode(1);
					break;
				case 1:
					bankAccount.SetAddMode(2);
					creditCardAccount.SetAddMode(0);
					refNumber.SetAddMode(0);
					isToBePrinted.SetAddMode(2);
					break;
                default:
                    // Any value other than 0 or 1 throws 104. paymentMethod is assigned only after
                    // the switch, so the previous method and add modes stay in place.
                    throw new RequestException(104, "Invalid value for PaymentMethod.");
			}
			paymentMethod = value;
			return ;
		}
		public ArrayList AppliedToTxns()
		{
			return appliedToTxn.Entries();
		}
		#region XML Document Processing Support
		protected internal override void LoadExtras(XmlPathDocument document)
		{
			// Call base version to create lookups
			this.appliedToTxn.LoadFromRecord(document);
			base.LoadExtras(document);
		}
		protected internal override System.String HandleSetting(ConfigSetting node)
		{
			// Lookup
			if (node.IsNamed("AppliedToAggregate"))
			{
				int index = node.Index();
				// An index outside the list returns an empty string for reads and writes alike. A
				// write to a missing entry is dropped without error.
				if (index < 0 || index >= this.appliedToTxn.Entries().Count)
				{
					return "";
				}

				QBAppliedToTxnLine txnRef = (QBAppliedToTxnLine)this.appliedToTxn.Entries()[index];
				if (node.IsRead())
				{
					// it's null!! zap stuff
					return txnRef.ValueXml();
				}
				// Call the transactionref's tag handler
				else
				{
					// A write replaces that entry's raw XML and returns an empty string.
					txnRef.SetRawXml(node.Value());
					return "";
				}

			}
			return base.HandleSetting(node);
			
		
		} //HandleSetting
		#endregion Processing Support
	}
}
