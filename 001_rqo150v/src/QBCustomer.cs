namespace rqo150v
{
	/// <summary>
	/// A customer (a list entity): its fields in the order of CustomerAdd, with the returned ones
	/// (ListID, times, FullName, Sublevel, balances) in the order of CustomerRet.
	/// </summary>
	internal sealed class QBCustomer : FRq
	{
		internal FSH id;
		internal FPD parent;
		internal FRB billing;
		internal FRB shipping;
		internal QBAggregateList shipTo;
		internal FRC creditCard;
		internal QBAggregateList notes;

		public QBCustomer(object owner) : base(owner)
		{
			Kz();
		}

		internal override string KG()
		{
			return "Customer";
		}

		protected internal override void Kz()
		{
			id = new FSH(this, "", "Id", "ListID", 2, 0, 2);
			parent = new FPD(this, "", "Parent", "ParentRef", 1, 1, 2);
			billing = new FRB(this, "", "BillingAddress", "BillAddress", 1, 1, 2);
			shipping = new FRB(this, "", "ShippingAddress", "ShipAddress", 1, 1, 2);
			shipTo = new QBAggregateList(this, "ShipToAddress", "ShipToAddress", "ShipToAddress", "", 1, 1, 2);
			shipTo.R("12.0");
			shipTo.t();
			creditCard = new CreditCardInfo(this);
			notes = new QBAggregateList(this, "AdditionalNotes", "AdditionalNotesMod", "AdditionalNotesRet", "AdditionalNotes", 1, 1, 2);
			notes.R("12.0");
			notes.t();
			FPD currency = new FPD(this, "", "Currency", "CurrencyRef", 1, 1, 2);
			currency.R("8.0");
			currency.t();
			K = new FRl[]
			{
				id,
				new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new FSH(this, "", "Name", "Name", 0, 1, 2, 41),
				new FSH(this, "", "FullName", "FullName", 2, 2, 0),
				new FPy(this, true, "IsActive", "IsActive", 1, 1, 2),
				new FPD(this, "", "Class", "ClassRef", 1, 1, 2),
				parent,
				new FSP(this, 0, "Sublevel", "Sublevel", 2, 2, 0),
				new FSH(this, "", "Company", "CompanyName", 1, 1, 2, 41),
				new FSH(this, "", "Salutation", "Salutation", 1, 1, 2, 15),
				new FSH(this, "", "FirstName", "FirstName", 1, 1, 2, 25),
				new FSH(this, "", "MiddleInitial", "MiddleName", 1, 1, 2, 5),
				new FSH(this, "", "LastName", "LastName", 1, 1, 2, 25),
				billing,
				shipping,
				shipTo,
				new FSH(this, "", "PrintAs", "PrintAs", 1, 1, 2, 41),
				new FSH(this, "", "Phone", "Phone", 1, 1, 2, 21),
				new FSH(this, "", "AlternatePhone", "AltPhone", 1, 1, 2, 21),
				new FSH(this, "", "Fax", "Fax", 1, 1, 2, 21),
				new FSH(this, "", "Email", "Email", 1, 1, 2, 1023),
				new FSH(this, "", "Cc", "Cc", 1, 1, 2, 1023),
				new FSH(this, "", "Contact", "Contact", 1, 1, 2, 41),
				new FSH(this, "", "AlternateContact", "AltContact", 1, 1, 2, 41),
				new FPD(this, "", "Type", "CustomerTypeRef", 1, 1, 2),
				new FPD(this, "", "Terms", "TermsRef", 1, 1, 2),
				new FPD(this, "", "SalesRep", "SalesRepRef", 1, 1, 2),
				new FXv(this, "", "NonInclusiveBalance", "Balance", 2, 2, 0),
				new FXv(this, "", "Balance", "TotalBalance", 2, 2, 0),
				new FPD(this, "", "TaxCode", "SalesTaxCodeRef", 1, 1, 2),
				new FPD(this, "", "TaxItem", "ItemSalesTaxRef", 1, 1, 2),
				new FSH(this, "", "SalesTaxCountry", "SalesTaxCountry", 1, 1, 2),
				new FSH(this, "", "ResaleNumber", "ResaleNumber", 1, 1, 2, 15),
				new FSH(this, "", "AccountNumber", "AccountNumber", 1, 1, 2, 99),
				new FXv(this, "", "CreditLimit", "CreditLimit", 1, 1, 2),
				new FPD(this, "", "PreferredPaymentMethod", "PreferredPaymentMethodRef", 1, 1, 2),
				creditCard,
				new FSH(this, "", "JobStatus", "JobStatus", 1, 1, 2),
				new FSS(this, "", "JobStartDate", "JobStartDate", 1, 1, 2),
				new FSS(this, "", "JobProjectedEndDate", "JobProjectedEndDate", 1, 1, 2),
				new FSS(this, "", "JobEndDate", "JobEndDate", 1, 1, 2),
				new FSH(this, "", "JobDescription", "JobDesc", 1, 1, 2, 99),
				new FPD(this, "", "JobType", "JobTypeRef", 1, 1, 2),
				new FSH(this, "", "Notes", "Notes", 1, 1, 2, 4095),
				notes,
				new FSH(this, "", "PreferredDeliveryMethod", "PreferredDeliveryMethod", 1, 1, 2),
				new FPD(this, "", "PriceLevel", "PriceLevelRef", 1, 1, 2),
				currency
			};
			s = K.Length;
		}

		/// <summary>
		/// Adds the repeated aggregates to the fields reached by name: "ShipToAddressCount",
		/// "ShipToAddressAggregate[i]", "AdditionalNotesCount", "AdditionalNotesAggregate[i]".
		/// </summary>
		protected internal override string KH(yDH option)
		{
			if (option.f("ShipToAddressCount") || option.f("ShipToAddressAggregate"))
			{
				return shipTo.Setting(option);
			}
			if (option.f("AdditionalNotesCount") || option.f("AdditionalNotesAggregate"))
			{
				return notes.Setting(option);
			}
			return base.KH(option);
		}

		/// <summary>
		/// CreditCardInfo: the same element on add and modify.
		/// </summary>
		private sealed class CreditCardInfo : FRC
		{
			public CreditCardInfo(object owner) : base(owner, "CreditCardInfo", "CreditCardInfo", 1, 1, 2)
			{
				bsj = new FRl[]
				{
					new FSH(this, "", "CreditCardNumber", "CreditCardNumber", 1, 1, 2, 25),
					new FSP(this, 0, "ExpirationMonth", "ExpirationMonth", 1, 1, 2),
					new FSP(this, 0, "ExpirationYear", "ExpirationYear", 1, 1, 2),
					new FSH(this, "", "NameOnCard", "NameOnCard", 1, 1, 2, 41),
					new FSH(this, "", "CreditCardAddress", "CreditCardAddress", 1, 1, 2, 41),
					new FSH(this, "", "CreditCardPostalCode", "CreditCardPostalCode", 1, 1, 2, 41)
				};
				J = bsj.Length;
			}

			public override string xP()
			{
				return "<CreditCardInfo>";
			}

			public override string xr()
			{
				return "</CreditCardInfo>";
			}

			public override string xo()
			{
				return "<CreditCardInfo>";
			}

			public override string xC()
			{
				return "</CreditCardInfo>";
			}
		}
	}
}
