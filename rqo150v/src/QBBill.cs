using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// Vendor bill with 27 output slots.
	/// </summary>
	internal sealed class QBBill : QBVendorTransaction
	{
		internal QBDateField dueDate;
		internal QBRefField terms;
		internal QBTextField linkToTxnId;
		internal QBBoolField isPaid;

		internal override string EntityName()
		{
			return "Bill";
		}

		internal override int ExpenseLineSlot()
		{
			// Slot 20 holds the expense line collection.
			return 20;
		}

		internal override int ItemLineSlot()
		{
			// Slot 22 holds the item line collection, which QBTransactionWithLines uses as a line item alias.
			return 22;
		}

		protected internal override void CreateFields()
		{
			// This runs first so the inherited fields placed into slots below already exist when
			// they are assigned.
			base.CreateFields();
			// Slots are filled by fixed index, not in sequence, so every index from 0 to 26 has to
			// be assigned exactly once.
			this.slots = new QBField[27];
			this.slotCount = 27;
			this.dueDate = new QBDateField(this, "", "DueDate", "DueDate", 1, 1, 2);
			// Here the inherited amount field maps to AmountDue, not Amount.
			this.amount = new QBMoneyField(this, "", "Amount", "AmountDue", 2, 2, 0);
			this.linkToTxnId = new QBTextField(this, "", "LinkToTxnID", "LinkToTxnID", 1, 2, 2);
			this.terms = new QBRefField(this, "", "Terms", "TermsRef", 1, 1, 2);
			this.isPaid = new QBBoolField(this, false, "IsPaid", "IsPaid", 2, 2, 0);
			this.isTaxIncluded = new QBBoolField(this, false, "IsTaxIncluded", "IsTaxIncluded", 1, 1, 2);
			this.salesTaxCode = new QBRefField(this, "", "SalesTaxCode", "SalesTaxCodeRef", 1, 1, 2);
			this.linkedTxns = new QBLinkedTxnList(this, "LinkedTxn", "", "LinkedTxn", "", 2, 2, 0);
			// LinkToTxnID needs QBXML 4.0 and is conditional.
			this.linkToTxnId.SetMinimumVersion("4.0");
			this.linkToTxnId.MarkConditional();
			this.slots[0] = this.txnId;
			this.slots[1] = this.timeCreated;
			this.slots[2] = this.timeModified;
			this.slots[3] = base.editSequence;
			this.slots[4] = this.txnNumber;
			this.slots[5] = this.vendor;
			// Slots 7 and 6 are assigned out of order. Position comes from the index, not the
			// order of these lines.
			this.slots[7] = base.txnDate;
			this.slots[6] = this.apAccount;
			this.slots[8] = this.dueDate;
			this.slots[9] = this.amount;
			this.slots[10] = this.currency;
			// Slot 18 is filled here, ahead of 11 to 17, so check the index when moving lines.
			this.slots[18] = this.linkToTxnId;
			this.slots[11] = this.refNumber;
			this.slots[12] = this.terms;
			this.slots[13] = this.memo;
			this.slots[14] = this.isTaxIncluded;
			this.slots[15] = this.salesTaxCode;
			this.slots[19] = this.clearExpenseLines;
			this.slots[20] = this.expenseLines;
			this.slots[21] = this.clearItemLines;
			this.slots[22] = this.itemLines;
			this.slots[23] = this.linkedTxns;
			// Slot 17 is set late and slot 16 last. An index left unassigned stays null in the
			// 27-slot array.
			this.slots[17] = this.isPaid;
			this.slots[24] = this.tax1Total;
			this.slots[25] = this.tax2Total;
			this.slots[26] = this.regionalExchangeRate;
			this.slots[16] = this.exchangeRate;
		}

		public QBBill(object source, object owner) : base(owner)
		{
			// Anything that is not an IBillOwner source leaves owner unset.
			bool flag = !(source is IBillOwner);
			if (!flag)
			{
				this.owner = (IBillOwner) source;
			}
			CreateFields();
		}

		protected internal override void CheckModify()
		{
			// A modify request below version 3.0 is rejected.
			bool supported = this.IsVersionAtLeast("3.0");
			if (!supported)
			{
				throw new RequestException(752, "QBXMLVersion must be 3.0 or higher to modify invoices.");
			}
		}

		public string DueDate()
		{
			return this.dueDate.Value();
		}

		public string TermsId()
		{
			return this.terms.ListId();
		}

		public string TermsName()
		{
			return this.terms.FullName();
		}

		public bool IsPaid()
		{
			return this.isPaid.IsTrue();
		}

		public string LinkToTxnId()
		{
			return this.linkToTxnId.Value();
		}

		public ArrayList LinkedTxns()
		{
			return this.linkedTxns.Entries();
		}

		public void SetDueDate(string value)
		{
			this.dueDate.SetValue(value);
		}

		public void SetTermsId(string value)
		{
			this.terms.SetListId(value);
		}

		public void SetTermsName(string value)
		{
			this.terms.SetFullName(value);
		}

		public void SetLinkToTxnId(string value)
		{
			this.linkToTxnId.SetValue(value);
		}
	}
}
