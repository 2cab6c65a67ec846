namespace rqo150v
{
	/// <summary>
	/// A customer (a list entity): its fields in the order of CustomerAdd, with the returned ones
	/// (ListID, times, FullName, Sublevel, balances) in the order of CustomerRet.
	/// </summary>
	internal sealed class QBCustomer : QBEntityModel
	{
		/// <summary>
		/// These fields are kept as members so HandleSetting and the nested types can reach them
		/// after they are placed in slots.
		/// </summary>
		internal QBTextField id;
		internal QBRefField parent;
		internal QBAddressField billing;
		internal QBAddressField shipping;
		internal QBAggregateList shipTo;
		internal QBAggregateField creditCard;
		internal QBAggregateList notes;

		public QBCustomer(object owner) : base(owner)
		{
			// Building the fields in the constructor means slots and slotCount are filled before
			// anything else can use the customer.
			CreateFields();
		}

		internal override string EntityName()
		{
			return "Customer";
		}

		protected internal override void CreateFields()
		{
			id = new QBTextField(this, "", "Id", "ListID", 2, 0, 2);
			parent = new QBRefField(this, "", "Parent", "ParentRef", 1, 1, 2);
			billing = new QBAddressField(this, "", "BillingAddress", "BillAddress", 1, 1, 2);
			shipping = new QBAddressField(this, "", "ShippingAddress", "ShipAddress", 1, 1, 2);
			shipTo = new QBAggregateList(this, "ShipToAddress", "ShipToAddress", "ShipToAddress", "", 1, 1, 2);
			// ShipToAddress, AdditionalNotes and Currency are the only fields here given a minimum
			// version, and each is also marked conditional.
			shipTo.SetMinimumVersion("12.0");
			shipTo.MarkConditional();
			creditCard = new CreditCardInfo(this);
			// Unlike CreditCardInfo, this list uses a different element name for modify
			// ("AdditionalNotesMod") than for add.
			notes = new QBAggregateList(this, "AdditionalNotes", "AdditionalNotesMod", "AdditionalNotesRet", "AdditionalNotes", 1, 1, 2);
			notes.SetMinimumVersion("12.0");
			notes.MarkConditional();
			// A local variable, so after this method it can be reached only through slots.
			QBRefField currency = new QBRefField(this, "", "Currency", "CurrencyRef", 1, 1, 2);
			currency.SetMinimumVersion("8.0");
			currency.MarkConditional();
			// Per the summary, position in this array sets field order. Member fields built above
			// are placed by reference, so where they are constructed does not affect order.
			slots = new QBField[]
			{
				id,
				new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new QBTextField(this, "", "Name", "Name", 0, 1, 2, 41),
				new QBTextField(this, "", "FullName", "FullName", 2, 2, 0),
				new QBBoolField(this, true, "IsActive", "IsActive", 1, 1, 2),
				new QBRefField(this, "", "Class", "ClassRef", 1, 1, 2),
				parent,
				new QBIntegerField(this, 0, "Sublevel", "Sublevel", 2, 2, 0),
				new QBTextField(this, "", "Company", "CompanyName", 1, 1, 2, 41),
				new QBTextField(this, "", "Salutation", "Salutation", 1, 1, 2, 15),
				new QBTextField(this, "", "FirstName", "FirstName", 1, 1, 2, 25),
				new QBTextField(this, "", "MiddleInitial", "MiddleName", 1, 1, 2, 5),
				new QBTextField(this, "", "LastName", "LastName", 1, 1, 2, 25),
				billing,
				shipping,
				shipTo,
				new QBTextField(this, "", "PrintAs", "PrintAs", 1, 1, 2, 41),
				new QBTextField(this, "", "Phone", "Phone", 1, 1, 2, 21),
				new QBTextField(this, "", "AlternatePhone", "AltPhone", 1, 1, 2, 21),
				new QBTextField(this, "", "Fax", "Fax", 1, 1, 2, 21),
				new QBTextField(this, "", "Email", "Email", 1, 1, 2, 1023),
				new QBTextField(this, "", "Cc", "Cc", 1, 1, 2, 1023),
				new QBTextField(this, "", "Contact", "Contact", 1, 1, 2, 41),
				new QBTextField(this, "", "AlternateContact", "AltContact", 1, 1, 2, 41),
				new QBRefField(this, "", "Type", "CustomerTypeRef", 1, 1, 2),
				new QBRefField(this, "", "Terms", "TermsRef", 1, 1, 2),
				new QBRefField(this, "", "SalesRep", "SalesRepRef", 1, 1, 2),
				new QBMoneyField(this, "", "NonInclusiveBalance", "Balance", 2, 2, 0),
				new QBMoneyField(this, "", "Balance", "TotalBalance", 2, 2, 0),
				new QBRefField(this, "", "TaxCode", "SalesTaxCodeRef", 1, 1, 2),
				new QBRefField(this, "", "TaxItem", "ItemSalesTaxRef", 1, 1, 2),
				new QBTextField(this, "", "SalesTaxCountry", "SalesTaxCountry", 1, 1, 2),
				new QBTextField(this, "", "ResaleNumber", "ResaleNumber", 1, 1, 2, 15),
				new QBTextField(this, "", "AccountNumber", "AccountNumber", 1, 1, 2, 99),
				new QBMoneyField(this, "", "CreditLimit", "CreditLimit", 1, 1, 2),
				new QBRefField(this, "", "PreferredPaymentMethod", "PreferredPaymentMethodRef", 1, 1, 2),
				creditCard,
				new QBTextField(this, "", "JobStatus", "JobStatus", 1, 1, 2),
				new QBDateField(this, "", "JobStartDate", "JobStartDate", 1, 1, 2),
				new QBDateField(this, "", "JobProjectedEndDate", "JobProjectedEndDate", 1, 1, 2),
				new QBDateField(this, "", "JobEndDate", "JobEndDate", 1, 1, 2),
				new QBTextField(this, "", "JobDescription", "JobDesc", 1, 1, 2, 99),
				new QBRefField(this, "", "JobType", "JobTypeRef", 1, 1, 2),
				new QBTextField(this, "", "Notes", "Notes", 1, 1, 2, 4095),
				notes,
				new QBTextField(this, "", "PreferredDeliveryMethod", "PreferredDeliveryMethod", 1, 1, 2),
				new QBRefField(this, "", "PriceLevel", "PriceLevelRef", 1, 1, 2),
				currency
			};
			// Taken from the array, so adding or removing an entry above needs no separate count
			// change.
			slotCount = slots.Length;
		}

		/// <summary>
		/// Adds the repeated aggregates to the fields reached by name: "ShipToAddressCount",
		/// "ShipToAddressAggregate[i]", "AdditionalNotesCount", "AdditionalNotesAggregate[i]".
		/// </summary>
		protected internal override string HandleSetting(ConfigSetting option)
		{
			// These names are checked before the base handler, so both the count and the indexed
			// aggregate settings reach the list rather than a plain field.
			if (option.IsNamed("ShipToAddressCount") || option.IsNamed("ShipToAddressAggregate"))
			{
				return shipTo.Setting(option);
			}
			if (option.IsNamed("AdditionalNotesCount") || option.IsNamed("AdditionalNotesAggregate"))
			{
				return notes.Setting(option);
			}
			// Any other name falls through to the base handling.
			return base.HandleSetting(option);
		}

		/// <summary>
		/// CreditCardInfo: the same element on add and modify.
		/// </summary>
		private sealed class CreditCardInfo : QBAggregateField
		{
			/// <summary>
			/// The same element name is passed for add and modify, and the tag overrides below
			/// return matching tags.
			/// </summary>
			public CreditCardInfo(object owner) : base(owner, "CreditCardInfo", "CreditCardInfo", 1, 1, 2)
			{
				subFields = new QBField[]
				{
					new QBTextField(this, "", "CreditCardNumber", "CreditCardNumber", 1, 1, 2, 25),
					new QBIntegerField(this, 0, "ExpirationMonth", "ExpirationMonth", 1, 1, 2),
					new QBIntegerField(this, 0, "ExpirationYear", "ExpirationYear", 1, 1, 2),
					new QBTextField(this, "", "NameOnCard", "NameOnCard", 1, 1, 2, 41),
					new QBTextField(this, "", "CreditCardAddress", "CreditCardAddress", 1, 1, 2, 41),
					new QBTextField(this, "", "CreditCardPostalCode", "CreditCardPostalCode", 1, 1, 2, 41)
				};
				// Taken from the array, so the count always matches the sub-fields listed.
				subFieldCount = subFields.Length;
			}

			public override string AddStartTag()
			{
				return "<CreditCardInfo>";
			}

			public override string AddEndTag()
			{
				return "</CreditCardInfo>";
			}

			public override string ModStartTag()
			{
				return "<CreditCardInfo>";
			}

			public override string ModEndTag()
			{
				return "</CreditCardInfo>";
			}
		}
	}
}
