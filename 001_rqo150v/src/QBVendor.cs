namespace rqo150v
{
	/// <summary>
	/// A vendor (a list entity), its fields in the order of VendorAdd (with the returned ones in the
	/// order of VendorRet).
	/// </summary>
	internal sealed class QBVendor : FRq
	{
		public QBVendor(object owner) : base(owner)
		{
			Kz();
		}

		internal override string KG()
		{
			return "Vendor";
		}

		protected internal override void Kz()
		{
			FRB shipping = new FRB(this, "", "ShipAddress", "ShipAddress", 1, 1, 2);
			shipping.R("12.0");
			shipping.t();
			FPD currency = new FPD(this, "", "Currency", "CurrencyRef", 1, 1, 2);
			currency.R("8.0");
			currency.t();
			K = new FRl[]
			{
				new FSH(this, "", "Id", "ListID", 2, 0, 2),
				new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new FSH(this, "", "Name", "Name", 0, 1, 2, 41),
				new FPy(this, true, "IsActive", "IsActive", 1, 1, 2),
				new FSH(this, "", "Company", "CompanyName", 1, 1, 2, 41),
				new FSH(this, "", "Salutation", "Salutation", 1, 1, 2, 15),
				new FSH(this, "", "FirstName", "FirstName", 1, 1, 2, 25),
				new FSH(this, "", "MiddleInitial", "MiddleName", 1, 1, 2, 5),
				new FSH(this, "", "LastName", "LastName", 1, 1, 2, 25),
				new FRB(this, "", "Address", "VendorAddress", 1, 1, 2),
				shipping,
				new FSH(this, "", "Phone", "Phone", 1, 1, 2, 21),
				new FSH(this, "", "AlternatePhone", "AltPhone", 1, 1, 2, 21),
				new FSH(this, "", "Fax", "Fax", 1, 1, 2, 21),
				new FSH(this, "", "Email", "Email", 1, 1, 2, 1023),
				new FSH(this, "", "Cc", "Cc", 1, 1, 2, 1023),
				new FSH(this, "", "Contact", "Contact", 1, 1, 2, 41),
				new FSH(this, "", "AlternateContact", "AltContact", 1, 1, 2, 41),
				new FSH(this, "", "NameOnCheck", "NameOnCheck", 1, 1, 2, 41),
				new FSH(this, "", "AccountNumber", "AccountNumber", 1, 1, 2, 99),
				new FSH(this, "", "Notes", "Notes", 1, 1, 2, 4095),
				new FPD(this, "", "Type", "VendorTypeRef", 1, 1, 2),
				new FPD(this, "", "Terms", "TermsRef", 1, 1, 2),
				new FXv(this, "", "CreditLimit", "CreditLimit", 1, 1, 2),
				new FSH(this, "", "TaxIdentity", "VendorTaxIdent", 1, 1, 2, 15),
				new FPy(this, false, "EligibleFor1099", "IsVendorEligibleFor1099", 1, 1, 2),
				new FXv(this, "", "Balance", "Balance", 2, 2, 0),
				new FSH(this, "", "SalesTaxCountry", "SalesTaxCountry", 1, 1, 2),
				currency
			};
			s = K.Length;
		}
	}
}
