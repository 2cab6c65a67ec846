namespace rqo150v
{
	/// <summary>
	/// A vendor (a list entity), its fields in the order of VendorAdd (with the returned ones in the
	/// order of VendorRet).
	/// </summary>
	internal sealed class QBVendor : QBEntityModel
	{
		/// <summary>
		/// The field table is built here so that each new vendor has its own fields.
		/// </summary>
		public QBVendor(object owner) : base(owner)
		{
			CreateFields();
		}

		internal override string EntityName()
		{
			return "Vendor";
		}

		protected internal override void CreateFields()
		{
			// The ship address and currency are built before the array so that their minimum
			// version (12.0 and 8.0) and their conditional mark are set. Their place in the array
			// still follows VendorAdd.
			QBAddressField shipping = new QBAddressField(this, "", "ShipAddress", "ShipAddress", 1, 1, 2);
			shipping.SetMinimumVersion("12.0");
			shipping.MarkConditional();
			QBRefField currency = new QBRefField(this, "", "Currency", "CurrencyRef", 1, 1, 2);
			currency.SetMinimumVersion("8.0");
			currency.MarkConditional();
			// Slots go out in this order, so moving one changes the element order of the request.
			slots = new QBField[]
			{
				new QBTextField(this, "", "Id", "ListID", 2, 0, 2),
				new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new QBTextField(this, "", "Name", "Name", 0, 1, 2, 41),
				new QBBoolField(this, true, "IsActive", "IsActive", 1, 1, 2),
				new QBTextField(this, "", "Company", "CompanyName", 1, 1, 2, 41),
				new QBTextField(this, "", "Salutation", "Salutation", 1, 1, 2, 15),
				new QBTextField(this, "", "FirstName", "FirstName", 1, 1, 2, 25),
				new QBTextField(this, "", "MiddleInitial", "MiddleName", 1, 1, 2, 5),
				new QBTextField(this, "", "LastName", "LastName", 1, 1, 2, 25),
				new QBAddressField(this, "", "Address", "VendorAddress", 1, 1, 2),
				shipping,
				new QBTextField(this, "", "Phone", "Phone", 1, 1, 2, 21),
				new QBTextField(this, "", "AlternatePhone", "AltPhone", 1, 1, 2, 21),
				new QBTextField(this, "", "Fax", "Fax", 1, 1, 2, 21),
				new QBTextField(this, "", "Email", "Email", 1, 1, 2, 1023),
				new QBTextField(this, "", "Cc", "Cc", 1, 1, 2, 1023),
				new QBTextField(this, "", "Contact", "Contact", 1, 1, 2, 41),
				new QBTextField(this, "", "AlternateContact", "AltContact", 1, 1, 2, 41),
				new QBTextField(this, "", "NameOnCheck", "NameOnCheck", 1, 1, 2, 41),
				new QBTextField(this, "", "AccountNumber", "AccountNumber", 1, 1, 2, 99),
				new QBTextField(this, "", "Notes", "Notes", 1, 1, 2, 4095),
				new QBRefField(this, "", "Type", "VendorTypeRef", 1, 1, 2),
				new QBRefField(this, "", "Terms", "TermsRef", 1, 1, 2),
				new QBMoneyField(this, "", "CreditLimit", "CreditLimit", 1, 1, 2),
				new QBTextField(this, "", "TaxIdentity", "VendorTaxIdent", 1, 1, 2, 15),
				new QBBoolField(this, false, "EligibleFor1099", "IsVendorEligibleFor1099", 1, 1, 2),
				new QBMoneyField(this, "", "Balance", "Balance", 2, 2, 0),
				new QBTextField(this, "", "SalesTaxCountry", "SalesTaxCountry", 1, 1, 2),
				currency
			};
			// The count must be set again whenever slots is replaced, or it no longer matches the
			// array.
			slotCount = slots.Length;
		}
	}
}
