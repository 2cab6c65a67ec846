namespace rqo150v
{
	/// <summary>
	/// The customer component the customer builders fill: typed access to the customer's fields, the
	/// settings by name (Ul), and add, read by id, custom fields, the request and response texts.
	/// </summary>
	internal sealed class yWj : QBComponent
	{
		internal new QBCustomer entity;

		public yWj() : this(new QBCustomer(null))
		{
		}

		private yWj(QBCustomer customer) : base(customer)
		{
			entity = customer;
		}

		public string Ul(string setting)
		{
			return Setting(setting);
		}

		public void VA()
		{
			entity.xs();
		}

		public void US(string id)
		{
			entity.Get(id);
		}

		/// <summary>
		/// Loads the customer from a returned CustomerRet.
		/// </summary>
		public void Un(string xml)
		{
			entity.Load(xml);
		}

		public string Vd()
		{
			return C("Id");
		}

		public void Y(string name, string value)
		{
			CustomField(name, value);
		}

		public string VQ()
		{
			return RequestText();
		}

		public string Vb()
		{
			return entity.lastResponse;
		}

		public string VV()
		{
			return entity.Kr();
		}

		public void Ud(string value)
		{
			C("Name=" + value);
		}

		public string bJ()
		{
			return C("Name");
		}

		public void U(string value)
		{
			C("AccountNumber=" + value);
		}

		public string Q()
		{
			return C("AccountNumber");
		}

		public void a(string value)
		{
			C("Company=" + value);
		}

		public string i()
		{
			return C("Company");
		}

		public void n(string value)
		{
			C("Contact=" + value);
		}

		public string Y()
		{
			return C("Contact");
		}

		public void W(string value)
		{
			C("AlternateContact=" + value);
		}

		public string V()
		{
			return C("AlternateContact");
		}

		public void Ua(string value)
		{
			C("Phone=" + value);
		}

		public string bZ()
		{
			return C("Phone");
		}

		public void X(string value)
		{
			C("AlternatePhone=" + value);
		}

		public string J()
		{
			return C("AlternatePhone");
		}

		public void Ub(string value)
		{
			C("Fax=" + value);
		}

		public string bY()
		{
			return C("Fax");
		}

		public void UK(string value)
		{
			C("Email=" + value);
		}

		public string bi()
		{
			return C("Email");
		}

		public void S(string value)
		{
			C("CreditLimit=" + value);
		}

		public string bV()
		{
			return C("CreditLimit");
		}

		public void UW(string value)
		{
			C("TypeName=" + value);
		}

		public string bX()
		{
			return C("TypeName");
		}

		public void UU(string value)
		{
			C("TypeId=" + value);
		}

		public string bg()
		{
			return C("TypeId");
		}

		public void Uy(string value)
		{
			C("ResaleNumber=" + value);
		}

		public string VJ()
		{
			return C("ResaleNumber");
		}

		public void UP(string value)
		{
			C("SalesRepName=" + value);
		}

		public string VX()
		{
			return C("SalesRepName");
		}

		public void UT(string value)
		{
			C("SalesRepId=" + value);
		}

		public string Vg()
		{
			return C("SalesRepId");
		}

		public void Uo(string value)
		{
			C("ParentName=" + value);
		}

		public string bf()
		{
			return C("ParentName");
		}

		public void Uc(string value)
		{
			C("ParentId=" + value);
		}

		public string bn()
		{
			return C("ParentId");
		}

		public void UJ(string value)
		{
			C("TaxCodeName=" + value);
		}

		public string Vi()
		{
			return C("TaxCodeName");
		}

		public void Ui(string value)
		{
			C("TaxCodeId=" + value);
		}

		public string VE()
		{
			return C("TaxCodeId");
		}

		public void Ug(string value)
		{
			C("TaxItemName=" + value);
		}

		public string VY()
		{
			return C("TaxItemName");
		}

		public void Ue(string value)
		{
			C("TaxItemId=" + value);
		}

		public string VL()
		{
			return C("TaxItemId");
		}

		public void Uq(string value)
		{
			C("TermsName=" + value);
		}

		public string Vu()
		{
			return C("TermsName");
		}

		public void Ur(string value)
		{
			C("TermsId=" + value);
		}

		public string VM()
		{
			return C("TermsId");
		}

		public void UX(bool value)
		{
			C("IsActive=" + (value ? "true" : "false"));
		}

		public bool bW()
		{
			return C("IsActive") == "true";
		}

		public void UH(string value)
		{
			C("Notes=" + value);
		}

		public string bc()
		{
			return C("Notes");
		}

		public void c(string value)
		{
			C("BillingAddress=" + value);
		}

		public string X()
		{
			return C("BillingAddress");
		}

		public void Uf(string value)
		{
			C("ShippingAddress=" + value);
		}

		public string VP()
		{
			return C("ShippingAddress");
		}

		public string g()
		{
			return C("Balance");
		}

		public void f(string value)
		{
			entity.creditCard.U("CreditCardAddress", value);
		}

		public string W()
		{
			return entity.creditCard.Q("CreditCardAddress");
		}

		public void i(int value)
		{
			entity.creditCard.U("ExpirationMonth", value.ToString());
		}

		public int c()
		{
			return Hu.n(entity.creditCard.Q("ExpirationMonth"), 0);
		}

		public void J(int value)
		{
			entity.creditCard.U("ExpirationYear", value.ToString());
		}

		public int n()
		{
			return Hu.n(entity.creditCard.Q("ExpirationYear"), 0);
		}

		public void e(string value)
		{
			entity.creditCard.U("NameOnCard", value);
		}

		public string f()
		{
			return entity.creditCard.Q("NameOnCard");
		}

		public void g(string value)
		{
			entity.creditCard.U("CreditCardNumber", value);
		}

		public string Z()
		{
			return entity.creditCard.Q("CreditCardNumber");
		}

		public void l(string value)
		{
			entity.creditCard.U("CreditCardPostalCode", value);
		}

		public string bQ()
		{
			return entity.creditCard.Q("CreditCardPostalCode");
		}

		/// <summary>
		/// Takes the settings of a connection string ("Name=value;...").
		/// </summary>
		public void UM(string settings)
		{
			foreach (string setting in (settings ?? "").Split(';'))
			{
				if (setting.Trim().Length > 0)
				{
					Ul(setting.Trim());
				}
			}
		}

		public void Uv(string connection)
		{
			UM(connection);
		}

		/// <summary>
		/// Reads the customer of that full name.
		/// </summary>
		public void Uz(string name)
		{
			entity.c(entity.k(3) + "<CustomerQueryRq><FullName>" + FHg.k(name) + "</FullName><OwnerID>0</OwnerID></CustomerQueryRq>" + entity.i(), 3);
		}
	}
}
