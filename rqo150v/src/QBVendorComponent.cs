namespace rqo150v
{
	/// <summary>
	/// The vendor component the vendor builders fill.
	/// </summary>
	internal sealed class QBVendorComponent : QBComponent
	{
		public QBVendorComponent() : base(new QBVendor(null))
		{
		}

		public string Option(string setting)
		{
			return Setting(setting);
		}

		public void Add()
		{
			entity.Add();
		}

		public void Read(string id)
		{
			entity.Get(id);
		}

		/// <summary>
		/// Reads the vendor of that full name.
		/// </summary>
		public void ReadByName(string name)
		{
			// The name is escaped so that XML characters in it cannot break the query. The same 3
			// goes to both EnvelopeStart and Send. OwnerID 0 asks for the vendor's public custom
			// fields to come back with it.
			entity.Send(entity.EnvelopeStart(3) + "<VendorQueryRq><FullName>" + XmlPathDocument.Escape(name) + "</FullName><OwnerID>0</OwnerID></VendorQueryRq>" + entity.EnvelopeEnd(), 3);
		}

		/// <summary>
		/// Loads the vendor from a returned VendorRet.
		/// </summary>
		public void Load(string xml)
		{
			// The XML should be a VendorRet, in the same form ReadByName and Read receive.
			entity.Load(xml);
		}

		public string GetId()
		{
			return EntitySetting("Id");
		}

		public void SetCustomField(string name, string value)
		{
			CustomField(name, value);
		}

		public string GetRequestText()
		{
			return RequestText();
		}

		public string GetResponse()
		{
			return entity.lastResponse;
		}

		public void SetIsActive(bool value)
		{
			// Booleans are written as lowercase "true" or "false", which the getters compare
			// against.
			EntitySetting("IsActive=" + (value ? "true" : "false"));
		}

		public bool GetIsActive()
		{
			// Anything but exactly "false" reads as active, so an unset value counts as true, like
			// the field's default.
			return EntitySetting("IsActive") != "false";
		}

		public void SetEligibleFor1099(bool value)
		{
			EntitySetting("EligibleFor1099=" + (value ? "true" : "false"));
		}

		public bool GetEligibleFor1099()
		{
			// Only exactly "true" counts, so an unset value reads as false, like the field's
			// default.
			return EntitySetting("EligibleFor1099") == "true";
		}

		public void SetName(string value)
		{
			EntitySetting("Name=" + value);
		}

		public string GetName()
		{
			return EntitySetting("Name");
		}

		public void SetAccountNumber(string value)
		{
			EntitySetting("AccountNumber=" + value);
		}

		public string GetAccountNumber()
		{
			return EntitySetting("AccountNumber");
		}

		public void SetCompany(string value)
		{
			EntitySetting("Company=" + value);
		}

		public string GetCompany()
		{
			return EntitySetting("Company");
		}

		public void SetContact(string value)
		{
			EntitySetting("Contact=" + value);
		}

		public string GetContact()
		{
			return EntitySetting("Contact");
		}

		public void SetCreditLimit(string value)
		{
			// The credit limit is passed through as text, and its format is left to the money
			// field.
			EntitySetting("CreditLimit=" + value);
		}

		public string GetCreditLimit()
		{
			return EntitySetting("CreditLimit");
		}

		public void SetAlternateContact(string value)
		{
			EntitySetting("AlternateContact=" + value);
		}

		public string GetAlternateContact()
		{
			return EntitySetting("AlternateContact");
		}

		public void SetPhone(string value)
		{
			EntitySetting("Phone=" + value);
		}

		public string GetPhone()
		{
			return EntitySetting("Phone");
		}

		public void SetAlternatePhone(string value)
		{
			EntitySetting("AlternatePhone=" + value);
		}

		public string GetAlternatePhone()
		{
			return EntitySetting("AlternatePhone");
		}

		public void SetFax(string value)
		{
			EntitySetting("Fax=" + value);
		}

		public string GetFax()
		{
			return EntitySetting("Fax");
		}

		public void SetEmail(string value)
		{
			EntitySetting("Email=" + value);
		}

		public string GetEmail()
		{
			return EntitySetting("Email");
		}

		public void SetNotes(string value)
		{
			EntitySetting("Notes=" + value);
		}

		public string GetNotes()
		{
			return EntitySetting("Notes");
		}

		public void SetTypeName(string value)
		{
			EntitySetting("TypeName=" + value);
		}

		public string GetTypeName()
		{
			return EntitySetting("TypeName");
		}

		public void SetTypeId(string value)
		{
			EntitySetting("TypeId=" + value);
		}

		public string GetTypeId()
		{
			return EntitySetting("TypeId");
		}

		public void SetTaxIdentity(string value)
		{
			EntitySetting("TaxIdentity=" + value);
		}

		public string GetTaxIdentity()
		{
			return EntitySetting("TaxIdentity");
		}

		public void SetTermsName(string value)
		{
			EntitySetting("TermsName=" + value);
		}

		public string GetTermsName()
		{
			return EntitySetting("TermsName");
		}

		public void SetTermsId(string value)
		{
			EntitySetting("TermsId=" + value);
		}

		public string GetTermsId()
		{
			return EntitySetting("TermsId");
		}

		public void SetNameOnCheck(string value)
		{
			EntitySetting("NameOnCheck=" + value);
		}

		public string GetNameOnCheck()
		{
			return EntitySetting("NameOnCheck");
		}

		public void SetAddress(string value)
		{
			EntitySetting("Address=" + value);
		}

		public string GetAddress()
		{
			return EntitySetting("Address");
		}

		public string GetBalance()
		{
			return EntitySetting("Balance");
		}
	}
}
