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
			entity.Send(entity.EnvelopeStart(3) + "<VendorQueryRq><FullName>" + XmlPathDocument.Escape(name) + "</FullName><OwnerID>0</OwnerID></VendorQueryRq>" + entity.EnvelopeEnd(), 3);
		}

		/// <summary>
		/// Loads the vendor from a returned VendorRet.
		/// </summary>
		public void Load(string xml)
		{
			entity.Load(xml);
		}

		public string GetId()
		{
			return C("Id");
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
			C("IsActive=" + (value ? "true" : "false"));
		}

		public bool GetIsActive()
		{
			return C("IsActive") != "false";
		}

		public void SetEligibleFor1099(bool value)
		{
			C("EligibleFor1099=" + (value ? "true" : "false"));
		}

		public bool GetEligibleFor1099()
		{
			return C("EligibleFor1099") == "true";
		}

		public void SetName(string value)
		{
			C("Name=" + value);
		}

		public string GetName()
		{
			return C("Name");
		}

		public void SetAccountNumber(string value)
		{
			C("AccountNumber=" + value);
		}

		public string GetAccountNumber()
		{
			return C("AccountNumber");
		}

		public void SetCompany(string value)
		{
			C("Company=" + value);
		}

		public string GetCompany()
		{
			return C("Company");
		}

		public void SetContact(string value)
		{
			C("Contact=" + value);
		}

		public string GetContact()
		{
			return C("Contact");
		}

		public void SetCreditLimit(string value)
		{
			C("CreditLimit=" + value);
		}

		public string GetCreditLimit()
		{
			return C("CreditLimit");
		}

		public void SetAlternateContact(string value)
		{
			C("AlternateContact=" + value);
		}

		public string GetAlternateContact()
		{
			return C("AlternateContact");
		}

		public void SetPhone(string value)
		{
			C("Phone=" + value);
		}

		public string GetPhone()
		{
			return C("Phone");
		}

		public void SetAlternatePhone(string value)
		{
			C("AlternatePhone=" + value);
		}

		public string GetAlternatePhone()
		{
			return C("AlternatePhone");
		}

		public void SetFax(string value)
		{
			C("Fax=" + value);
		}

		public string GetFax()
		{
			return C("Fax");
		}

		public void SetEmail(string value)
		{
			C("Email=" + value);
		}

		public string GetEmail()
		{
			return C("Email");
		}

		public void SetNotes(string value)
		{
			C("Notes=" + value);
		}

		public string GetNotes()
		{
			return C("Notes");
		}

		public void SetTypeName(string value)
		{
			C("TypeName=" + value);
		}

		public string GetTypeName()
		{
			return C("TypeName");
		}

		public void SetTypeId(string value)
		{
			C("TypeId=" + value);
		}

		public string GetTypeId()
		{
			return C("TypeId");
		}

		public void SetTaxIdentity(string value)
		{
			C("TaxIdentity=" + value);
		}

		public string GetTaxIdentity()
		{
			return C("TaxIdentity");
		}

		public void SetTermsName(string value)
		{
			C("TermsName=" + value);
		}

		public string GetTermsName()
		{
			return C("TermsName");
		}

		public void SetTermsId(string value)
		{
			C("TermsId=" + value);
		}

		public string GetTermsId()
		{
			return C("TermsId");
		}

		public void SetNameOnCheck(string value)
		{
			C("NameOnCheck=" + value);
		}

		public string GetNameOnCheck()
		{
			return C("NameOnCheck");
		}

		public void SetAddress(string value)
		{
			C("Address=" + value);
		}

		public string GetAddress()
		{
			return C("Address");
		}

		public string GetBalance()
		{
			return C("Balance");
		}
	}
}
