namespace rqo150v
{
	/// <summary>
	/// The vendor component the vendor builders fill.
	/// </summary>
	internal sealed class ylk : QBComponent
	{
		public ylk() : base(new QBVendor(null))
		{
		}

		public string GY(string setting)
		{
			return Setting(setting);
		}

		public void Do()
		{
			entity.xs();
		}

		public void GO(string id)
		{
			entity.Get(id);
		}

		/// <summary>
		/// Reads the vendor of that full name.
		/// </summary>
		public void GW(string name)
		{
			entity.c(entity.k(3) + "<VendorQueryRq><FullName>" + FHg.k(name) + "</FullName><OwnerID>0</OwnerID></VendorQueryRq>" + entity.i(), 3);
		}

		/// <summary>
		/// Loads the vendor from a returned VendorRet.
		/// </summary>
		public void GF(string xml)
		{
			entity.Load(xml);
		}

		public string Dy()
		{
			return C("Id");
		}

		public void S(string name, string value)
		{
			CustomField(name, value);
		}

		public string DA()
		{
			return RequestText();
		}

		public string Dl()
		{
			return entity.lastResponse;
		}

		public void a(bool value)
		{
			C("IsActive=" + (value ? "true" : "false"));
		}

		public bool p()
		{
			return C("IsActive") != "false";
		}

		public void W(bool value)
		{
			C("EligibleFor1099=" + (value ? "true" : "false"));
		}

		public bool g()
		{
			return C("EligibleFor1099") == "true";
		}

		public void Gk(string value)
		{
			C("Name=" + value);
		}

		public string DT()
		{
			return C("Name");
		}

		public void t(string value)
		{
			C("AccountNumber=" + value);
		}

		public string U()
		{
			return C("AccountNumber");
		}

		public void Q(string value)
		{
			C("Company=" + value);
		}

		public string W()
		{
			return C("Company");
		}

		public void Y(string value)
		{
			C("Contact=" + value);
		}

		public string k()
		{
			return C("Contact");
		}

		public void O(string value)
		{
			C("CreditLimit=" + value);
		}

		public string B()
		{
			return C("CreditLimit");
		}

		public void k(string value)
		{
			C("AlternateContact=" + value);
		}

		public string l()
		{
			return C("AlternateContact");
		}

		public void V(string value)
		{
			C("Phone=" + value);
		}

		public string DD()
		{
			return C("Phone");
		}

		public void i(string value)
		{
			C("AlternatePhone=" + value);
		}

		public string c()
		{
			return C("AlternatePhone");
		}

		public void e(string value)
		{
			C("Fax=" + value);
		}

		public string R()
		{
			return C("Fax");
		}

		public void S(string value)
		{
			C("Email=" + value);
		}

		public string m()
		{
			return C("Email");
		}

		public void D(string value)
		{
			C("Notes=" + value);
		}

		public string DU()
		{
			return C("Notes");
		}

		public void GQ(string value)
		{
			C("TypeName=" + value);
		}

		public string Dk()
		{
			return C("TypeName");
		}

		public void Gi(string value)
		{
			C("TypeId=" + value);
		}

		public string Dv()
		{
			return C("TypeId");
		}

		public void Gt(string value)
		{
			C("TaxIdentity=" + value);
		}

		public string Dc()
		{
			return C("TaxIdentity");
		}

		public void Gh(string value)
		{
			C("TermsName=" + value);
		}

		public string DW()
		{
			return C("TermsName");
		}

		public void GP(string value)
		{
			C("TermsId=" + value);
		}

		public string Df()
		{
			return C("TermsId");
		}

		public void X(string value)
		{
			C("NameOnCheck=" + value);
		}

		public string Z()
		{
			return C("NameOnCheck");
		}

		public void h(string value)
		{
			C("Address=" + value);
		}

		public string D()
		{
			return C("Address");
		}

		public string f()
		{
			return C("Balance");
		}
	}
}
