using System;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// Company information is read only. It has no add, modify or delete, and Query builds its own
	/// request.
	/// </summary>
	sealed class QBCompanyInfo: QBEntityModel
	{
		internal QBAddressField addressBlock;
		internal QBAddressField shipToAddressBlock;
		internal QBSubscribedServicesField subscribedServices;
		internal override System.String EntityName()
		{
			return "Company";
		}


		/// <summary>
		/// These element names are empty because QueryRequest writes CompanyQueryRq directly and
		/// there is no add, modify or delete for the company.
		/// </summary>
		internal override System.String AddElement()
		{
			return "";
		}
		internal override System.String ModElement()
		{
			return "";
		}
		internal override System.String DeleteType()
		{
			return "";
		}
		internal override System.String QueryElement()
		{
			return "";
		}
		internal QBTextField companyName = null;
		internal QBTextField legalName = null;
		internal QBAddressField address = null;
		internal QBAddressField legalAddress = null;
		internal QBAddressField shipToAddress = null;
		internal QBTextField phone = null;
		internal QBTextField fax = null;
		internal QBTextField email = null;
		internal QBTextField website = null; //CompanyWebSite Now WebSite
		internal QBTextField firstMonthFiscalYear = null;
		internal QBTextField firstMonthIncomeTaxYear = null;
		internal QBTextField companyType = null;
		internal QBTextField ein = null;
		internal QBTextField ssn = null;
		internal QBTextField taxForm = null;

		internal QBBoolField isSampleCompany = null; //IsSampleCompany
		protected internal override void CreateFields()
		{
			// Filled by increment below. The 19 assignments must match this length, or the last
			// one throws.
			slots = new QBField[19];
			isSampleCompany = new QBBoolField(this, false, "IsSampleCompany", "IsSampleCompany", 2, 2);
			this.companyName = new QBTextField(this, "", "CompanyName", "CompanyName", 2, 2);
			legalName = new QBTextField(this, "", "LegalName", "LegalCompanyName", 2, 2);
			address = new QBAddressField(this, "", "Address", "Address", 2, 2);
			legalAddress = new QBAddressField(this, "", "LegalAddress", "LegalAddress", 2, 2);
			shipToAddress = new QBAddressField(this, "", "ShipToAddress", "CompanyAddressForCustomer", 2, 2);
			phone = new QBTextField(this, "", "Phone", "Phone", 2, 2);
			fax = new QBTextField(this, "", "Fax", "Fax", 2, 2);
			this.email = new QBTextField(this, "", "Email", "Email", 2, 2);
			website = new QBTextField(this, "", "Website", "CompanyWebSite", 2, 2);
			this.firstMonthFiscalYear = new QBTextField(this, "", "FirstMonthFiscal", "FirstMonthFiscalYear", 2, 2);
			firstMonthIncomeTaxYear = new QBTextField(this, "", "FirstMonthTax", "FirstMonthIncomeTaxYear", 2, 2);
			companyType = new QBTextField(this, "", "CompanyType", "CompanyType", 2, 2);

			ssn = new QBTextField(this, "", "SSN", "SSN", 2, 2);
			this.ein = new QBTextField(this, "", "EIN", "EIN", 2, 2);
			taxForm = new QBTextField(this, "", "TaxForm", "TaxForm", 2, 2);
			addressBlock = new QBAddressField(this, "", "AddressBlock", "AddressBlock", 2, 2);
			shipToAddressBlock = new QBAddressField(this, "", "ShipToAddressBlock", "CompanyAddressBlockForCustomer", 2, 2);
			subscribedServices = new QBSubscribedServicesField(this, "SubscribedServices", "SubscribedServices", 2, 2, 0);
			// Both address blocks are read only.
			shipToAddressBlock.SetReadOnly(true);
			addressBlock.SetReadOnly(true);
			
			//================================
			slotCount = 0;
			slots[slotCount++] = isSampleCompany;
			slots[slotCount++] = this.companyName;
			slots[slotCount++] = legalName;
			slots[slotCount++] = address;
			slots[slotCount++] = legalAddress;
			slots[slotCount++] = shipToAddress;
			slots[slotCount++] = phone;
			slots[slotCount++] = fax;
			slots[slotCount++] = this.email;
			slots[slotCount++] = website;
			slots[slotCount++] = this.firstMonthFiscalYear;
			slots[slotCount++] = this.firstMonthIncomeTaxYear;
			slots[slotCount++] = companyType;
			slots[slotCount++] = this.ein;
			slots[slotCount++] = ssn;
			slots[slotCount++] = taxForm;
			slots[slotCount++] = addressBlock;
			slots[slotCount++] = shipToAddressBlock;
			slots[slotCount++] = subscribedServices;
		}
		/// <summary>
		/// Empty or null means the query is sent without an OwnerID filter.
		/// </summary>
		internal string ownerId = "";
		internal string fileId = "";

		public QBCompanyInfo(System.Object parent, System.Object owner) :base(owner)
		{
			// ==================================
			// BOF: Handle/Assert null Parent
			// ==================================
			if (parent is ICompanyOwner)
			{
				this.owner = (ICompanyOwner)parent;
			}
			// ==================================
			// EOF: Handle/Assert null Parent
			// ==================================
			this.CreateFields();
		}
		public void Query()
		{
			this.OpenConnection(); //must do this
			// The request is the envelope start, the company query and the envelope end, sent as
			// one message.
			System.String request = EnvelopeStart(3) + QueryRequest() + base.EnvelopeEnd();
			this.Send(request, 3);
			this.CloseConnection();
		}
		public System.String CompanyName()
		{
			return this.companyName.Value();
		}
		public System.String LegalName()
		{
			return legalName.Value();
		}
		public System.String Address()
		{
			return address.AddressXml();
		}
		public System.String LegalAddress()
		{
			return legalAddress.AddressXml();
		}
		public System.String ShipToAddress()
		{
			return shipToAddress.AddressXml();
		}

		public System.String Phone()
		{
			return phone.Value();
		}
		public System.String Fax()
		{
			return fax.Value();
		}
		public System.String Email()
		{
			return email.Value();
		}
		public System.String Website()
		{
			return website.Value();
		}
		public System.String FirstMonthFiscalYear()
		{
			return firstMonthFiscalYear.Value();
		}
		public System.String FirstMonthIncomeTaxYear()
		{
			return firstMonthIncomeTaxYear.Value();
		}
		public System.String CompanyType()
		{
			return companyType.Value();
		}
		public System.String EIN()
		{
			return ein.Value();
		}
		public System.String SSN()
		{
			return ssn.Value();
		}
		public System.String TaxForm()
		{
			return taxForm.Value();
		}
		public ArrayList SubscribedServices()
		{
			return subscribedServices.Services();
		}
		public void SetOwnerId(System.String ownerId)
		{
			this.ownerId = ownerId;
		}
		/// <summary>
		/// There are three shapes. With an owner id such as "0" it is &lt;CompanyQueryRq&gt;, the
		/// filter, &lt;OwnerID&gt;0&lt;/OwnerID&gt;, then the closing tag. With only a filter, the
		/// filter is wrapped. With neither, it is the empty element &lt;CompanyQueryRq /&gt;.
		/// </summary>
		System.String QueryRequest()
		{
			System.String filter = IncludeRetElementFilter();
			return (ownerId != null && ownerId.Length != 0 ?
				"<CompanyQueryRq>" + filter + System.String.Concat("<OwnerID>", ownerId, "</OwnerID></CompanyQueryRq>") :
				(this.TextLength(filter) > 0 ? "<CompanyQueryRq>" + filter + "</CompanyQueryRq>" : "<CompanyQueryRq />"));
		}
		// ==================================
		// BOF: KB Methods
		// ==================================

		// Process the QB XML doc and populate the object.
		protected internal override void LoadExtras(XmlPathDocument document)
		{
			// Both ids are reset on every load, so values from an earlier response do not survive
			// one without OwnerID.
			ownerId = "";
			fileId = "";
			// Only the first record's DataExtRet/OwnerID is looked at.
			if (document.HasElement("/[1]/DataExtRet/OwnerID")) //if not null
			{
				document.MoveTo("/[1]/DataExtRet/OwnerID");
				ownerId = document.CurrentText();
			}
            if (ownerId != null && ownerId.Length > 0) //remember, CurrentText() from XML parser can return null
			{
				// FileID is read only when an owner id was found. Otherwise fileId stays empty.
				fileId = this.CustomFieldValue("FileID");
			}
		}

	}
}
