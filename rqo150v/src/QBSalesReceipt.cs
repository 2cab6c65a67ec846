using System;
using System.Collections;

namespace rqo150v
{
	internal sealed class QBSalesReceipt : QBSalesTransactionBase
	{
		internal QBMoneyField totalAmount;
		internal QBRefField depositToAccount;
		internal QBTextField checkNumber;
		internal QBRefField paymentMethod;
		internal QBBoolField isPending;
		internal QBCreditCardTxnInfoField creditCardTxnInfo;
		internal QBSalesReceiptLineList lines;

		internal override string EntityName()
		{
			return "SalesReceipt";
		}

		internal override int ItemLineSlot()
		{
			// Must match the index where lines is stored in CreateFields, slots[36].
			return 36;
		}

		internal override int ExpenseLineSlot()
		{
			// -1 lies outside the 0 to 39 slot range, so no slot holds expense lines.
			return -1;
		}

		protected internal override void CreateFields()
		{
			// Runs first. The slots array is then replaced with a new one, so every slot the
			// receipt uses is assigned below, inherited fields such as txnId included.
			base.CreateFields();
			// 40 slots with a matching count; every index below must stay under 40.
			slots = new QBField[40];
			this.slotCount = 40;
			customer = new QBRefField(this, "", "Customer", "CustomerRef", 1, 1, 2);
			totalAmount = new QBMoneyField(this, "", "TotalAmount", "TotalAmount", 2, 2, 0);
			depositToAccount = new QBRefField(this, "", "DepositToAccount", "DepositToAccountRef", 1, 1, 2);
			// The last argument limits the check number to 25 characters.
			checkNumber = new QBTextField(this, "", "CheckNumber", "CheckNumber", 1, 1, 2, 25);
			paymentMethod = new QBRefField(this, "", "PaymentMethod", "PaymentMethodRef", 1, 1, 2);
			isPending = new QBBoolField(this, false, "IsPending", "IsPending", 1, 1, 2);
			this.lines = new QBSalesReceiptLineList(this, "SalesReceiptLine", "SalesReceiptLineGroup", "SalesReceiptLineRet", "SalesReceiptLineGroupRet", 0, 0, 2);
			creditCardTxnInfo = new QBCreditCardTxnInfoField(this, "CreditCardTxnInfo", "CreditCardTxnInfo", 1, 2, 2);
			this.template = new QBRefField(this, "", "Template", "TemplateRef", 1, 1, 2);
			// Credit card data is sent only from version 4.1 and is marked EXCLUDE so it is left
			// out unless set.
			creditCardTxnInfo.SetMinimumVersion("4.1");
			creditCardTxnInfo.MarkConditional();
			creditCardTxnInfo.SetUnsetMarker("EXCLUDE");
			// The template reference needs version 3.0 or later.
			this.template.SetMinimumVersion("3.0");
			// Indexes 0 to 39 are each filled exactly once. A new field needs a larger array and
			// slotCount, and lines must stay at the index ItemLineSlot returns.
			slots[0] = txnId;
			slots[1] = timeCreated;
			slots[2] = timeModified;
			slots[3] = base.editSequence;
			slots[4] = this.txnNumber;
			slots[5] = customer;
			slots[32] = depositToAccount;
			slots[9] = refNumber;
			slots[8] = txnDate;
			slots[17] = shipDate;
			slots[15] = dueDate;
			slots[36] = this.lines;
			slots[11] = shippingAddress;
			slots[10] = base.billingAddress;
			slots[18] = shipMethod;
			slots[20] = itemSalesTax;
			slots[21] = salesTaxPercentage;
			slots[23] = subtotal;
			slots[24] = totalAmount;
			slots[25] = currency;
			slots[26] = memo;
			slots[27] = base.customerMessage;
			slots[28] = isToBePrinted;
			slots[16] = salesRep;
			slots[12] = isPending;
			slots[13] = checkNumber;
			slots[14] = paymentMethod;
			slots[31] = this.customerSalesTaxCode;
			slots[22] = salesTaxTotal;
			slots[19] = base.fob;
			slots[6] = classRef;
			slots[33] = creditCardTxnInfo;
			slots[37] = this.tax1Total;
			slots[38] = this.tax2Total;
			slots[39] = base.regionalExchangeRate;
			slots[7] = this.template;
			slots[35] = exchangeRate;
			slots[34] = other;
			slots[29] = isToBeEmailed;
			slots[30] = isTaxIncluded;
		}

		public QBSalesReceipt(object component, object context) : base(context)
		{
			// Only an ISalesReceiptOwner owner is kept; other component objects leave the owner unset.
			bool isForeign = !(component is ISalesReceiptOwner);
			if (!isForeign)
			{
				owner = (ISalesReceiptOwner) component;
			}
			// Runs after the owner check, so the owner is already in place while the fields are
			// built.
			CreateFields();
		}

		public string TotalAmount()
		{
			return totalAmount.Value();
		}

		public string DepositToAccountName()
		{
			return depositToAccount.FullName();
		}

		public string DepositToAccountId()
		{
			return depositToAccount.ListId();
		}

		public string CheckNumber()
		{
			return checkNumber.Value();
		}

		public string PaymentMethodName()
		{
			return paymentMethod.FullName();
		}

		public string PaymentMethodId()
		{
			return paymentMethod.ListId();
		}

		public bool IsPending()
		{
			return isPending.IsTrue();
		}

		public string CreditCardTxnInfo()
		{
			return creditCardTxnInfo.ValueXml();
		}

		public override ArrayList ItemLines()
		{
			return this.lines.Entries();
		}

		public void SetDepositToAccountName(string value)
		{
			depositToAccount.SetFullName(value);
		}

		public void SetDepositToAccountId(string value)
		{
			depositToAccount.SetListId(value);
		}

		public void SetCheckNumber(string value)
		{
			checkNumber.SetValue(value);
		}

		public void SetPaymentMethodName(string value)
		{
			paymentMethod.SetFullName(value);
		}

		public void SetPaymentMethodId(string value)
		{
			paymentMethod.SetListId(value);
		}

		public void SetIsPending(bool value)
		{
			isPending.Set(value);
		}

		public void SetCreditCardTxnInfo(string value)
		{
			creditCardTxnInfo.SetXml(value);
		}

		/// <summary>
		/// A group line has no inventory site, serial or lot number: they read as "".
		/// Credit card paths are tested first, so a column under CreditCardTxnInfo never reaches
		/// the line item or base handling.
		/// </summary>
		protected internal override string HandleSetting(ConfigSetting column)
		{
			int index;
			if (column.IsNamed("CreditCardTxnInfo") || column.IsNamed("CCAggregate"))
			{
				if (column.IsRead())
				{
					return this.CreditCardTxnInfo();
				}
				SetCreditCardTxnInfo(column.Value());
				return "";
			}
			// Matched on the full indexed name rather than IsNamed, so any subfield path under the
			// input block lands here. For example, "CreditCardTxnInfo/CreditCardTxnInputInfo/Name"
			// yields the subfield "Name".
			if (column.NameWithIndex().StartsWith("CreditCardTxnInfo/CreditCardTxnInputInfo/"))
			{
				if (column.IsRead())
				{
					// The fixed lengths 41 and 42 strip the
					// "CreditCardTxnInfo/CreditCardTxnInputInfo/" and "...ResultInfo/" prefixes,
					// leaving the subfield name.
					return creditCardTxnInfo.SubFieldValue(TextHelper.Rest(column.NameWithIndex(), 41));
				}
				creditCardTxnInfo.SetSubFieldValue(TextHelper.Rest(column.NameWithIndex(), 41), column.Value());
				return "";
			}
			// Same handling for the result block, whose prefix is one character longer.
			if (column.NameWithIndex().StartsWith("CreditCardTxnInfo/CreditCardTxnResultInfo/"))
			{
				if (column.IsRead())
				{
					return creditCardTxnInfo.SubFieldValue(TextHelper.Rest(column.NameWithIndex(), 42));
				}
				creditCardTxnInfo.SetSubFieldValue(TextHelper.Rest(column.NameWithIndex(), 42), column.Value());
				return "";
			}
			if (column.IsNamed("LineItems.InventorySiteId"))
			{
				// The index comes from the column; a value outside the line list throws
				// ArgumentOutOfRangeException.
				index = column.Index();
				// Reading a group entry gives "", but the write below casts directly and throws
				// InvalidCastException on one.
				if (column.IsRead())
				{
					return this.lines.Entries()[index] is QBSalesReceiptLine ? ((QBSalesReceiptLine) this.lines.Entries()[index]).InventorySiteId() : "";
				}
				((QBSalesReceiptLine) this.lines.Entries()[index]).SetInventorySiteId(column.Value());
				return "";
			}
			// The three columns below follow the same rules as InventorySiteId.
			if (column.IsNamed("LineItems.InventorySiteName"))
			{
				index = column.Index();
				if (column.IsRead())
				{
					return this.lines.Entries()[index] is QBSalesReceiptLine ? ((QBSalesReceiptLine) this.lines.Entries()[index]).InventorySiteName() : "";
				}
				((QBSalesReceiptLine) this.lines.Entries()[index]).SetInventorySiteName(column.Value());
				return "";
			}
			if (column.IsNamed("LineItems.SerialNumber"))
			{
				index = column.Index();
				if (column.IsRead())
				{
					return this.lines.Entries()[index] is QBSalesReceiptLine ? ((QBSalesReceiptLine) this.lines.Entries()[index]).SerialNumber() : "";
				}
				((QBSalesReceiptLine) this.lines.Entries()[index]).SetSerialNumber(column.Value());
				return "";
			}
			if (column.IsNamed("LineItems.LotNumber"))
			{
				index = column.Index();
				if (column.IsRead())
				{
					return this.lines.Entries()[index] is QBSalesReceiptLine ? ((QBSalesReceiptLine) this.lines.Entries()[index]).LotNumber() : "";
				}
				((QBSalesReceiptLine) this.lines.Entries()[index]).SetLotNumber(column.Value());
				return "";
			}
			// Any other column, plain LineItems columns included, goes to the base.
			return base.HandleSetting(column);
		}

		/// <summary>
		/// Changing a receipt needs version 5.0 or later.
		/// </summary>
		protected internal override void CheckModify()
		{
			// The version is checked when a change is attempted; none of the fields carries a 5.0
			// minimum.
			bool supported = this.IsVersionAtLeast("5.0");
			if (!supported)
			{
				// Below 5.0 this throws error 752 rather than returning.
				throw new RequestException(752, "QBXMLVersion must be 5.0 or higher to modify Sales Receipts.");
			}
		}
	}
}
