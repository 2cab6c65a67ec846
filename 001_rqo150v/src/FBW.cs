using System;

namespace rqo150v
{
	sealed class FBW: FRq
	{
		internal FRB buj;
		internal FRB buk;
		internal FBA bul;
		internal override System.String KG()
		{
			return "Company";
		}


		internal override System.String KF()
		{
			return "";
		}
		internal override System.String KE()
		{
			return "";
		}
		internal override System.String KM()
		{
			return "";
		}
		internal override System.String KA()
		{
			return "";
		}
		internal FSH t = null;
		internal FSH j = null;
		internal FRB U = null;
		internal FRB N = null;
		internal FRB G = null;
		internal FSH E = null;
		internal FSH bue = null;
		internal FSH R = null;
		internal FSH buf = null; //CompanyWebSite Now WebSite
		internal FSH o = null;
		internal FSH A = null;
		internal FSH bug = null;
		internal FSH D = null;
		internal FSH buh = null;
		internal FSH u = null;

		internal FPy bui = null; //IsSampleCompany
		protected internal override void Kz()
		{
			K = new FRl[19];
			bui = new FPy(this, false, "IsSampleCompany", "IsSampleCompany", 2, 2);
			this.t = new FSH(this, "", "CompanyName", "CompanyName", 2, 2);
			j = new FSH(this, "", "LegalName", "LegalCompanyName", 2, 2);
			U = new FRB(this, "", "Address", "Address", 2, 2);
			N = new FRB(this, "", "LegalAddress", "LegalAddress", 2, 2);
			G = new FRB(this, "", "ShipToAddress", "CompanyAddressForCustomer", 2, 2);
			E = new FSH(this, "", "Phone", "Phone", 2, 2);
			bue = new FSH(this, "", "Fax", "Fax", 2, 2);
			this.R = new FSH(this, "", "Email", "Email", 2, 2);
			buf = new FSH(this, "", "Website", "CompanyWebSite", 2, 2);
			this.o = new FSH(this, "", "FirstMonthFiscal", "FirstMonthFiscalYear", 2, 2);
			A = new FSH(this, "", "FirstMonthTax", "FirstMonthIncomeTaxYear", 2, 2);
			bug = new FSH(this, "", "CompanyType", "CompanyType", 2, 2);

			buh = new FSH(this, "", "SSN", "SSN", 2, 2);
			this.D = new FSH(this, "", "EIN", "EIN", 2, 2);
			u = new FSH(this, "", "TaxForm", "TaxForm", 2, 2);
			buj = new FRB(this, "", "AddressBlock", "AddressBlock", 2, 2);
			buk = new FRB(this, "", "ShipToAddressBlock", "CompanyAddressBlockForCustomer", 2, 2);
			bul = new FBA(this, "SubscribedServices", "SubscribedServices", 2, 2, 0);
			buk.bQ(true);
			buj.bQ(true);
			
			//================================
			s = 0;
			K[s++] = bui;
			K[s++] = this.t;
			K[s++] = j;
			K[s++] = U;
			K[s++] = N;
			K[s++] = G;
			K[s++] = E;
			K[s++] = bue;
			K[s++] = this.R;
			K[s++] = buf;
			K[s++] = this.o;
			K[s++] = this.A;
			K[s++] = bug;
			K[s++] = this.D;
			K[s++] = buh;
			K[s++] = u;
			K[s++] = buj;
			K[s++] = buk;
			K[s++] = bul;
		}
		internal string i = "";
		internal string P = "";

		public FBW(System.Object parent, System.Object owner) :base(owner)
		{
			// ==================================
			// BOF: Handle/Assert null Parent
			// ==================================
			if (parent is FXX)
			{
				this.bqd = (FXX)parent;
			}
			// ==================================
			// EOF: Handle/Assert null Parent
			// ==================================
			this.Kz();
		}
		public void l()
		{
			this.Jq(); //must do this
			System.String request = k(3) + GB() + base.i();
			this.c(request, 3);
			this.Js();
		}
		public System.String B()
		{
			return this.t.Y();
		}
		public System.String k()
		{
			return j.Y();
		}
		public System.String Y()
		{
			return U.SI();
		}
		public System.String n()
		{
			return N.SI();
		}
		public System.String h()
		{
			return G.SI();
		}

		public System.String V()
		{
			return E.Y();
		}
		public System.String c()
		{
			return bue.Y();
		}
		public System.String p()
		{
			return R.Y();
		}
		public System.String O()
		{
			return buf.Y();
		}
		public System.String Q()
		{
			return o.Y();
		}
		public System.String a()
		{
			return A.Y();
		}
		public System.String W()
		{
			return bug.Y();
		}
		public System.String S()
		{
			return D.Y();
		}
		public System.String Z()
		{
			return buh.Y();
		}
		public System.String Gl()
		{
			return u.Y();
		}
		public yFR GG()
		{
			return bul.Q();
		}
		public void f(System.String ownerId)
		{
			i = ownerId;
		}
		System.String GB()
		{
			System.String filter = e();
			return (i != null && i.Length != 0 ?
				"<CompanyQueryRq>" + filter + System.String.Concat("<OwnerID>", i, "</OwnerID></CompanyQueryRq>") :
				(this.g(filter) > 0 ? "<CompanyQueryRq>" + filter + "</CompanyQueryRq>" : "<CompanyQueryRq />"));
		}
		// ==================================
		// BOF: KB Methods
		// ==================================

		// Process the QB XML doc and populate the object.
		protected internal override void Ko(FHg document)
		{
			i = "";
			P = "";
			if (document.Ng("/[1]/DataExtRet/OwnerID")) //if not null
			{
				document.Nk("/[1]/DataExtRet/OwnerID");
				i = document.PO();
			}
            if (i != null && i.Length > 0) //remember, PO() from XML parser can return null
			{
				P = this.X("FileID");
			}
		}

	}
}
