using System;

namespace rqo150v
{
	internal sealed class FBD: FRX
	{
		public FBD(System.Object parent, System.Object owner) :base(owner)
		{
			// ==================================
			// BOF: Handle/Assert null Parent
			// ==================================
			if (parent is FXR)
			{
				this.bqd = (FXR)parent;
			}
			// ==================================
			// EOF: Handle/Assert null Parent
			// ==================================
			this.Kz();
		}


		internal override System.String KG()
		{
			return "BillPayment" + (this.c() == 0?"Check":"CreditCard");
		}
		internal override int xj()
		{
			return -1;
		}
		internal override int xL()
		{
			return -1;
		}
		private FSH txnId = null;
		private FSH timeCreated = null;
		private FSH timeModified = null;
		private FSH editSequence = null;
		private FSP txnNumber = null;
		private FPD payeeEntity = null;
		private FPD apAccount = null;
		private FSS txnDate = null;
		private FPD bankAccount = null;
		private FPD creditCardAccount = null;
		private FXv amount = null;
		private FPD currency = null;
		private FPy isToBePrinted = null;
		private FSH refNumber = null;
		private FSH memo = null;
		private FPq appliedToTxn = null;
		private FRB address = null;
		private FRB addressBlock = null;
		private int paymentMethod = 0; //0 = Check, 1 = Credit Card
		private int isToBePrintedIndex = -1;
		protected internal override void Kz()
		{
			K = new FRl[19];
			s = 19;
			//indexers: 0id,1time created,2time mod,3edit seq,4, 5payee,6account,7txn date,8bank acct,9ccacct,10amount,11currency,12exchange rate,13to be printed,14ref number,15memo,16applied to txn, 17,18, address, address block.
			txnId = new FSH(this, "", "Id", "TxnID", 2, 0, 0);
			timeCreated = new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0);
			timeModified = new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0);
			editSequence = new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 0);
			txnNumber = new FSP(this, 0, "TransactionNumber", "TxnNumber", 2, 2, 0);
			payeeEntity = new FPD(this, "", "PayeeEntity", "PayeeEntityRef", 0, 2, 2);
			apAccount = new FPD(this, "", "APAccount", "APAccountRef", 1, 2, 2);
			txnDate = new FSS(this, "", "TxnDate", "TxnDate", 1, 1, 2);
			bankAccount = new FPD(this, "", "BankAccount", "BankAccountRef", 0, 1);
			creditCardAccount = new FPD(this, "", "CreditCardAccount", "CreditCardAccountRef", 0, 2, 2);
			amount = new FXv(this, "", "Amount", "Amount", 2, 1, 2);
			currency = new FPD(this, "", "Currency", "CurrencyRef", 2, 2);
			btf = new FPF(this, "", "ExchangeRate", "ExchangeRate", 1, 1, 2);
			isToBePrinted = new FPy(this, false, "IsToBePrinted", "IsToBePrinted", 1, 3, 2);
			refNumber = new FSH(this, "", "RefNumber", "RefNumber", 1, 1, 2);
			memo = new FSH(this, "", "Memo", "Memo", 1, 1, 2);
			address = new FRB(this, "", "Address", "Address", 2, 2);
			addressBlock = new FRB(this, "", "AddressBlock", "AddressBlock", 2, 2);
			appliedToTxn = new FPq(this, "AppliedToTxn", "", "AppliedToTxnRet", "", 0, 1, 2);
			addressBlock.bQ(true);
			btf.R("8.0");
			currency.R("8.0");
			currency.t();
			//======================
			// FRX INDEXERS
			s = 0;
			K[s++] = txnId;
			K[s++] = timeCreated;
			K[s++] = timeModified;
			K[s++] = editSequence;
			K[s++] = txnNumber;
			K[s++] = payeeEntity;
			K[s++] = apAccount;
			K[s++] = txnDate;
			K[s++] = bankAccount;
			K[s++] = creditCardAccount;
			K[s++] = amount;
			K[s++] = currency;
			K[s++] = btf;
			K[s++] = isToBePrinted;
			this.isToBePrintedIndex = s - 1;
			K[s++] = refNumber;
			K[s++] = memo;
			K[s++] = this.appliedToTxn;
			K[s++] = address;
			K[s++] = addressBlock;
			//======================
			t(0);
		}
		protected internal override void xv()
		{
			//// ==================================
			//// BOF: Pre-Has-Id Validation
			//// ==================================
			//Not by ID so don't call base version
			if (! t("6.0"))
			{
				throw new FHE(752, "QBXMLVersion must be 6.0 or higher to modify BillPayments.");
			}
			if (c() != 0)
				throw new FHE(421, "Updates are only allowed for the 'Check' PaymentMethod.");
			//// ==================================
			//// EOF: Pre-Has-Id Validation
			//// ==================================
		}
		public override void Kq(System.String version)
		{
			// Forbid less than 2.0
			if (! FRv.W(version, "2.0"))
			{
				throw new FHE(752, "The BillPayment component requires that QBXMLVersion be 2.0 or higher.");
			}
			base.Kq(version);
		}
		public override void xs()
		{
			if (c() == 0)
			{
				if (!(isToBePrinted.xT() || refNumber.xT()))
				{
					throw new FHE(201, "You must set IsToBePrinted or RefNumber when adding Bill Payment Check transactions.");
				}
			}
			base.xs();
		}
		protected internal override int NH(int index, int state)
		{
			// Cross check IsToBePrinted against RefNumber
			if (index == this.isToBePrintedIndex)
			{
				if (state == 1 && refNumber.xT())
				{
					return 2;
				}
				return 1;
			}
			return base.NH(index, state);
		}
		public int c()
		{
			return paymentMethod;
		}
		public System.String e()
		{
			return txnId.Y();
		}
		public System.String S()
		{
			return apAccount.D();
		}
		public System.String l()
		{
			return apAccount.W();
		}
		public System.String X()
		{
			return bankAccount.D();
		}
		public System.String n()
		{
			return bankAccount.W();
		}
		public System.String W()
		{
			return creditCardAccount.D();
		}
		public System.String D()
		{
			return creditCardAccount.W();
		}
		public bool Q()
		{
			return isToBePrinted.e();
		}
		public System.String h()
		{
			return memo.Y();
		}
		public System.String m()
		{
			return payeeEntity.D();
		}
		public System.String V()
		{
			return payeeEntity.W();
		}
		public System.String t()
		{
			return refNumber.Y();
		}
		public System.String p()
		{
			return txnDate.Y();
		}
		public System.String R()
		{
			return amount.l();
		}
		public System.String Y()
		{
			return address.SI();
		}

		public void c(System.String value)
		{
			apAccount.l(value);
		}
		public void e(System.String value)
		{
			apAccount.i(value);
		}
		public void S(System.String value)
		{
			bankAccount.l(value);
		}
		public void l(System.String value)
		{
			bankAccount.i(value);
		}
		public void X(System.String value)
		{
			creditCardAccount.l(value);
		}
		public void n(System.String value)
		{
			creditCardAccount.i(value);
		}
		public void W(bool value)
		{
			isToBePrinted.O(value);
			if (paymentMethod == 0)
				refNumber.KG(refNumber.p());
		}
		public void D(System.String value)
		{
			memo.xq(value);
		}
		public void Q(System.String value)
		{
			payeeEntity.l(value);
		}
		public void h(System.String value)
		{
			payeeEntity.i(value);
		}
		public void m(System.String value)
		{
			refNumber.xq(value);
			if (paymentMethod == 0)
				isToBePrinted.B();
		}
		public void V(System.String value)
		{
			txnDate.xq(value);
		}
		public void t(int value)
		{
			switch (value)
			{
				case 0:		// check
					bankAccount.B(0);
					creditCardAccount.B(2);
					refNumber.B(1);
					isToBePrinted.B(1);
					break;
				case 1:
					bankAccount.B(2);
					creditCardAccount.B(0);
					refNumber.B(0);
					isToBePrinted.B(2);
					break;
                default:
                    throw new FHE(104, "Invalid value for PaymentMethod.");
			}
			paymentMethod = value;
			return ;
		}
		public yFR B()
		{
			return appliedToTxn.f();
		}
		#region XML Document Processing Support
		protected internal override void Ko(FHg document)
		{
			// Call base version to create lookups
			this.appliedToTxn.D(document);
			base.Ko(document);
		}
		protected internal override System.String KH(yDH node)
		{
			// Lookup
			if (node.f("AppliedToAggregate"))
			{
				int index = node.Q();
				if (index < 0 || index >= this.appliedToTxn.f().D())
				{
					return "";
				}

				FRo txnRef = (FRo)this.appliedToTxn.f().Q(index);
				if (node.W())
				{
					// it's null!! zap stuff
					return txnRef.xH();
				}
				// Call the transactionref's tag handler
				else
				{
					txnRef.D(node.l());
					return "";
				}

			}
			return base.KH(node);
			
		
		} //KH
		#endregion Processing Support
	}
}
