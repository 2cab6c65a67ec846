namespace rqo150v
{
	/// <summary>
	/// The customer component the customer builders fill: typed access to the customer's fields, the
	/// settings by name (Option), and add, read by id, custom fields, the request and response texts.
	/// </summary>
	internal sealed class QBCustomerComponent : QBComponent
	{
		/// <summary>
		/// Hides the base entity with a typed one. The private constructor passes the same customer
		/// to the base and to this field, so calls through either reach one object.
		/// </summary>
		internal new QBCustomer entity;

		/// <summary>
		/// The customer is created with no owner.
		/// </summary>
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

		public string GetVersion()
		{
			return entity.QBXMLVersion();
		}

		public void SetName(string value)
		{
			// Setters pass the field name with "=" and the value. Getters pass the bare name to
			// read the value back.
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

		public void SetCreditLimit(string value)
		{
			EntitySetting("CreditLimit=" + value);
		}

		public string GetCreditLimit()
		{
			return EntitySetting("CreditLimit");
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

		public void SetResaleNumber(string value)
		{
			EntitySetting("ResaleNumber=" + value);
		}

		public string GetResaleNumber()
		{
			return EntitySetting("ResaleNumber");
		}

		public void SetSalesRepName(string value)
		{
			EntitySetting("SalesRepName=" + value);
		}

		public string GetSalesRepName()
		{
			return EntitySetting("SalesRepName");
		}

		public void SetSalesRepId(string value)
		{
			EntitySetting("SalesRepId=" + value);
		}

		public string GetSalesRepId()
		{
			return EntitySetting("SalesRepId");
		}

		public void SetParentName(string value)
		{
			EntitySetting("ParentName=" + value);
		}

		public string GetParentName()
		{
			return EntitySetting("ParentName");
		}

		public void SetParentId(string value)
		{
			EntitySetting("ParentId=" + value);
		}

		public string GetParentId()
		{
			return EntitySetting("ParentId");
		}

		public void SetTaxCodeName(string value)
		{
			EntitySetting("TaxCodeName=" + value);
		}

		public string GetTaxCodeName()
		{
			return EntitySetting("TaxCodeName");
		}

		public void SetTaxCodeId(string value)
		{
			EntitySetting("TaxCodeId=" + value);
		}

		public string GetTaxCodeId()
		{
			return EntitySetting("TaxCodeId");
		}

		public void SetTaxItemName(string value)
		{
			EntitySetting("TaxItemName=" + value);
		}

		public string GetTaxItemName()
		{
			return EntitySetting("TaxItemName");
		}

		public void SetTaxItemId(string value)
		{
			EntitySetting("TaxItemId=" + value);
		}

		public string GetTaxItemId()
		{
			return EntitySetting("TaxItemId");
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

		public void SetIsActive(bool value)
		{
			// Written as lowercase "true" or "false" so that GetIsActive can compare the text
			// exactly.
			EntitySetting("IsActive=" + (value ? "true" : "false"));
		}

		public bool GetIsActive()
		{
			// Only the exact text "true" reads as true. Empty, "True" or "1" all read as false.
			return EntitySetting("IsActive") == "true";
		}

		public void SetNotes(string value)
		{
			EntitySetting("Notes=" + value);
		}

		public string GetNotes()
		{
			return EntitySetting("Notes");
		}

		public void SetBillingAddress(string value)
		{
			EntitySetting("BillingAddress=" + value);
		}

		public string GetBillingAddress()
		{
			return EntitySetting("BillingAddress");
		}

		public void SetShippingAddress(string value)
		{
			EntitySetting("ShippingAddress=" + value);
		}

		public string GetShippingAddress()
		{
			return EntitySetting("ShippingAddress");
		}

		public string GetBalance()
		{
			return EntitySetting("Balance");
		}

		public void SetCreditCardAddress(string value)
		{
			// Credit card values go to the creditCard aggregate by sub-field name, not through
			// EntitySetting.
			entity.creditCard.SetSubFieldValue("CreditCardAddress", value);
		}

		public string GetCreditCardAddress()
		{
			return entity.creditCard.SubFieldValue("CreditCardAddress");
		}

		public void SetCreditCardExpirationMonth(int value)
		{
			// Stored as the text of the int, with no padding: 3 is stored as "3", not "03".
			entity.creditCard.SetSubFieldValue("ExpirationMonth", value.ToString());
		}

		public int GetCreditCardExpirationMonth()
		{
			// Passes 0 as the second argument of ParseInt for the stored month text.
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
			// A null string counts as empty. Entries are split on ';', trimmed, and blank ones
			// skipped. For example, " Name=A ; ;Phone=1" makes two calls: "Name=A" and "Phone=1".
			// A value cannot itself hold ';'.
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
			// Same as ApplySettings. A connection string is read only as a list of settings.
			ApplySettings(connection);
		}

		/// <summary>
		/// Reads the customer of that full name.
		/// </summary>
		public void ReadByName(string name)
		{
			// The name is escaped so that characters such as '&' or '<' stay text inside FullName.
			// The same 3 is passed to EnvelopeStart and to Send.
			entity.Send(entity.EnvelopeStart(3) + "<CustomerQueryRq><FullName>" + XmlPathDocument.Escape(name) + "</FullName><OwnerID>0</OwnerID></CustomerQueryRq>" + entity.EnvelopeEnd(), 3);
		}
	}
}
