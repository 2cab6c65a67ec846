namespace rqo150v
{
	/// <summary>
	/// The customer component the customer builders fill: typed access to the customer's fields, the
	/// settings by name (Option), and add, read by id, custom fields, the request and response texts.
	/// </summary>
	internal sealed class QBCustomerComponent : QBComponent
	{
		internal new QBCustomer entity;

		public QBCustomerComponent() : this(new QBCustomer(null))
		{
		}

		private QBCustomerComponent(QBCustomer customer) : base(customer)
		{
			entity = customer;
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
		/// Loads the customer from a returned CustomerRet.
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

		public string GetVersion()
		{
			return entity.QBXMLVersion();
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

		public void SetCreditLimit(string value)
		{
			C("CreditLimit=" + value);
		}

		public string GetCreditLimit()
		{
			return C("CreditLimit");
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

		public void SetResaleNumber(string value)
		{
			C("ResaleNumber=" + value);
		}

		public string GetResaleNumber()
		{
			return C("ResaleNumber");
		}

		public void SetSalesRepName(string value)
		{
			C("SalesRepName=" + value);
		}

		public string GetSalesRepName()
		{
			return C("SalesRepName");
		}

		public void SetSalesRepId(string value)
		{
			C("SalesRepId=" + value);
		}

		public string GetSalesRepId()
		{
			return C("SalesRepId");
		}

		public void SetParentName(string value)
		{
			C("ParentName=" + value);
		}

		public string GetParentName()
		{
			return C("ParentName");
		}

		public void SetParentId(string value)
		{
			C("ParentId=" + value);
		}

		public string GetParentId()
		{
			return C("ParentId");
		}

		public void SetTaxCodeName(string value)
		{
			C("TaxCodeName=" + value);
		}

		public string GetTaxCodeName()
		{
			return C("TaxCodeName");
		}

		public void SetTaxCodeId(string value)
		{
			C("TaxCodeId=" + value);
		}

		public string GetTaxCodeId()
		{
			return C("TaxCodeId");
		}

		public void SetTaxItemName(string value)
		{
			C("TaxItemName=" + value);
		}

		public string GetTaxItemName()
		{
			return C("TaxItemName");
		}

		public void SetTaxItemId(string value)
		{
			C("TaxItemId=" + value);
		}

		public string GetTaxItemId()
		{
			return C("TaxItemId");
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

		public void SetIsActive(bool value)
		{
			C("IsActive=" + (value ? "true" : "false"));
		}

		public bool GetIsActive()
		{
			return C("IsActive") == "true";
		}

		public void SetNotes(string value)
		{
			C("Notes=" + value);
		}

		public string GetNotes()
		{
			return C("Notes");
		}

		public void SetBillingAddress(string value)
		{
			C("BillingAddress=" + value);
		}

		public string GetBillingAddress()
		{
			return C("BillingAddress");
		}

		public void SetShippingAddress(string value)
		{
			C("ShippingAddress=" + value);
		}

		public string GetShippingAddress()
		{
			return C("ShippingAddress");
		}

		public string GetBalance()
		{
			return C("Balance");
		}

		public void SetCreditCardAddress(string value)
		{
			entity.creditCard.SetSubFieldValue("CreditCardAddress", value);
		}

		public string GetCreditCardAddress()
		{
			return entity.creditCard.SubFieldValue("CreditCardAddress");
		}

		public void SetCreditCardExpirationMonth(int value)
		{
			entity.creditCard.SetSubFieldValue("ExpirationMonth", value.ToString());
		}

		public int GetCreditCardExpirationMonth()
		{
			return InputHelper.ParseInt(entity.creditCard.SubFieldValue("ExpirationMonth"), 0);
		}

		public void SetCreditCardExpirationYear(int value)
		{
			entity.creditCard.SetSubFieldValue("ExpirationYear", value.ToString());
		}

		public int GetCreditCardExpirationYear()
		{
			return InputHelper.ParseInt(entity.creditCard.SubFieldValue("ExpirationYear"), 0);
		}

		public void SetCreditCardNameOnCard(string value)
		{
			entity.creditCard.SetSubFieldValue("NameOnCard", value);
		}

		public string GetCreditCardNameOnCard()
		{
			return entity.creditCard.SubFieldValue("NameOnCard");
		}

		public void SetCreditCardNumber(string value)
		{
			entity.creditCard.SetSubFieldValue("CreditCardNumber", value);
		}

		public string GetCreditCardNumber()
		{
			return entity.creditCard.SubFieldValue("CreditCardNumber");
		}

		public void SetCreditCardPostalCode(string value)
		{
			entity.creditCard.SetSubFieldValue("CreditCardPostalCode", value);
		}

		public string GetCreditCardPostalCode()
		{
			return entity.creditCard.SubFieldValue("CreditCardPostalCode");
		}

		/// <summary>
		/// Takes the settings of a connection string ("Name=value;...").
		/// </summary>
		public void ApplySettings(string settings)
		{
			foreach (string setting in (settings ?? "").Split(';'))
			{
				if (setting.Trim().Length > 0)
				{
					Option(setting.Trim());
				}
			}
		}

		public void ApplyConnectionString(string connection)
		{
			ApplySettings(connection);
		}

		/// <summary>
		/// Reads the customer of that full name.
		/// </summary>
		public void ReadByName(string name)
		{
			entity.Send(entity.EnvelopeStart(3) + "<CustomerQueryRq><FullName>" + XmlPathDocument.Escape(name) + "</FullName><OwnerID>0</OwnerID></CustomerQueryRq>" + entity.EnvelopeEnd(), 3);
		}
	}
}
