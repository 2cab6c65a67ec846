using System;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// DAO class for the Customer object.
	/// </summary>
	/// <pre>
	///   String id=TranId (for Deletes).
	///   String SimplifyAggregates=true.
	///   String IncludeJobs=true.
	///   String AccountNumber.
	///   String FirstName.
	///   String LastName.
	///   String Salutation.
	///   String Middleinitial.
	///   String Company.
	///   String Contact.
	///   String AlternateContact.
	///   String PrintAs.
	///   String Phone.
	///   String AlternatePhone.
	///   String Fax.
	///   String email.
	///   String cc.
	///   String ClassId.
	///   String ClassName.
	///   String CreditLimit.
	///   String Type (TypeName).
	///   String Typeid.
    ///   String ResaleNumber.
    ///   String SalesRep.
    ///   String SalesRepId.
    ///   String ParentName.
    ///   String ParentId.
    ///   String Sublevel.
    ///   String TaxCode.
    ///   String TaxCodeId.
    ///   String TaxItem.
    ///   String TaxItemId.
    ///   String TaxCountry.
    ///   String PriceLevel.
    ///   String PriceLevelId.
    ///   String Terms.
    ///   String TermsId.
    ///   String Currency.
    ///   String CurrencyId.
	///   String IsActive.
	///   String Notes.
    ///   String PreferredDeliveryMethod.
	///   ShipToAddressAggregate lines.
	/// </pre>
	internal class QBCustomerBuilder : QBBuilderBase
	{
		/// <summary>
		/// This is the output descriptor list, filled once in the static constructor.
		/// </summary>
		public static string OutputInfo;

		/// <summary>
        /// First half portion of the input interfaces for Customer DAO.
        /// </summary>
		protected internal virtual string InputInfo()
		{
		    // Builds the input descriptors. Names ending in # are repeated per line and read by
		    // index with GetInputAt. shiptobehavior is listed only in update mode (BuilderMode.Update), the only mode
		    // in which g reads it.
		    return "<input name=accountnumber             desc='The account number of the customer.'/>" +
		    	   "<input name=firstname                 desc='The first name of the customer.'/>" +
		    	   "<input name=lastname                  desc='The last name of the customer.'/>" +
		    	   "<input name=salutation                desc='A salutation, such as Mr., Mrs., etc.'/>" +
		    	   "<input name=middleinitial             desc='A middle initial.'/>" +
		    	   "<input name=company                   desc='The name of the company.'/>" +
		    	   "<input name=contact                   desc='The name of the main contact person for the customer.'/>" +
		    	   "<input name=alternatecontact          desc='The name of an alternate contact person for the customer.'/>" +
		    	   "<input name=printas                   desc='The name print on check. This field only works for QuickBooks Online.'/>" +
		    	   "<input name=phone                     desc='The main telephone number for the customer.'/>" +
		    	   "<input name=fax                       desc='The Fax number number for the customer.'/>" +
		    	   "<input name=alternatephone            desc='The alternate telephone number for the customer.'/>" +
		    	   "<input name=cc                        desc='The email address for communicating with the customer.'/>" +
		    	   "<input name=classname                 desc='A reference to the class of a customer.'/>" +
		    	   "<input name=classid                   desc='A reference to the class of a customer.'/>" +
		    	   "<input name=email                     desc='A cc email associated witht he customer.'/>" +
		    	   "<input name=isactive                  desc='Boolean indicating whether or not entity is active.'/>" +
		    	   "<input name=resalenumber              desc='The resale number of the Customer, if he/she has one.'/>" +
		    	   "<input name=salesrep              desc='A reference to a sales rep for the Customer.'/>" +
		    	   "<input name=salesrepid                desc='A reference to a sales rep for the Customer.'/>" +
		    	   "<input name=parentname                desc='This is a reference to a parent Customer.'/>" +
		    	   "<input name=parentid                  desc='This is a reference to a parent Customer.'/>" +
		    	   "<input name=currencyname              desc='The name of the type of currency being used.'/>" +
		    	   "<input name=currencyid                desc='The unique id of the type of currency being used.'/>" +
		    	   "<input name=terms                     desc='A reference to terms of payment for this Customer. A typical example might be \"2% 10 Net 60\", i.e.'/>" +
		    	   "<input name=termsid                   desc='A reference to terms of payment for this Customer.'/>" +
		    	   "<input name=taxcode                   desc='This is a reference to a sales tax code predefined within QuickBooks.'/>" +
		    	   "<input name=taxcodeid                 desc='This is a reference to a sales tax code predefined within QuickBooks.'/>" +
		    	   "<input name=taxitem                   desc='A sales tax item refers to a single sales tax that is collected at a specified rate and paid to a single agency.'/>" +
		    	   "<input name=taxitemid                 desc='A sales tax item refers to a single sales tax that is collected at a specified rate and paid to a single agency.'/>" +
		    	   "<input name=salestaxcountry           desc='Identifies the country collecting applicable sales taxes. Only available in international editons of QuickBooks.'/>" +
		    	   "<input name=pricelevel                desc='Reference to a price level for the customer.'/>" +
		    	   "<input name=pricelevelid              desc='Reference to a price level for the customer.'/>" + 
		    	   "<input name=creditlimit               desc='The credit limit for this customer. If it is equal to 0, there is no credit limit.'/>" + 
		    	   "<input name=type                      desc='CustomerType refers to a predefined customer type within QuickBooks. Typical customer types, if defined, might be \"Commercial\", \"Residential\", etc.'/>" +
		    	   "<input name=typeid                    desc='CustomerType refers to a predefined customer type within QuickBooks.'/>" + 
		    	   "<input name=notes                     desc='Notes on this customer.'/>" +
		    	   "<input name=notesaggregate            desc='AdditionalNotesAggregate for this customer.'/>" +
		    	   "<input name=preferreddeliverymethod   desc='The customers preferred delivery method. Enter Email, Fax, or None.'/>"+
                   "<input name=preferredpaymentmethodname desc='This is a reference to the preferred payment method for the Customer.'/>" +
                   "<input name=preferredpaymentmethodid   desc='This is a reference to the preferred payment method for the Customer.'/>" +
                   rqo150v.QBBuilderBase.CreditCardInputInfo + rqo150v.QBBuilderBase.JobInputInfo +
                   AddressInputInfo("billing","Customer","billing ") +
                   AddressInputInfo("shipping", "Customer", "shipping ") +
                   "<input name=shiptoname#               desc='Name of the shipping address in QuickBooks.'/>" +
		    	   "<input name=shiptoaddr1#              desc='First line of the shipping address.'/>" +
		    	   "<input name=shiptoaddr2#              desc='Second line of the shipping address.'/>" +
		    	   "<input name=shiptoaddr3#              desc='Third line of the shipping address.'/>" +
		    	   "<input name=shiptoaddr4#              desc='Forth line of the shipping address.'/>" +
		    	   "<input name=shiptoaddr5#              desc='Fifth line of the shipping address.'/>" +
		    	   "<input name=shiptocity#               desc='City name for the shipping address of the customer.'/>" +
		    	   "<input name=shiptostate#              desc='State name for the shipping address of the customer.'/>" +
		    	   "<input name=shiptopostalcode#         desc='Postal code for the shipping address of the customer.'/>" +
		    	   "<input name=shiptocountry#            desc='Country for the shipping address of the customer.'/>" +
		    	   "<input name=shiptonote#               desc='Note for the shipping address of the customer.'/>" +
		    	   "<input name=shiptodefaultshipto#      desc='Boolean indicating if this shipping address is the default shipping address for the customer.'/>" +
		    	   (Mode()==rqo150v.BuilderMode.Update ? "<input name=shiptobehavior#  desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "");
	    }

        /// <summary>
        /// Prepare a customer input class.
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for this customer input.</param>
        /// <param name="aCustomer">The customer input within Intuit QBXML request.</param>
        protected internal void SetFields(rqo150v.IScriptContext aUserInputs, rqo150v.QBCustomerComponent aCustomer)
        {
            try
            {
                // simplifyaggregates stays false unless a non-empty value is given, and InputHelper.ParseBool also
                // falls back to false.
                bool bSimlifyAggregates = false;
                if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("simplifyaggregates")))
                {
                    bSimlifyAggregates = rqo150v.InputHelper.ParseBool(aUserInputs.GetInput("simplifyaggregates"), false);
                }
                // Plain text fields are sent whenever they are present, even when empty, so an
                // empty input sets the field to empty. Only isactive and the credit card expiry
                // month and year skip empty input, because they are converted first.
                if(aUserInputs.GetInput("accountnumber")!=null)
                {
                    aCustomer.SetAccountNumber(aUserInputs.GetInput("accountnumber"));
                }
				if(aUserInputs.GetInput("name")!=null)
				{
					aCustomer.SetName(aUserInputs.GetInput("name"));
				}
				if(aUserInputs.GetInput("company")!=null)
				{
					aCustomer.SetCompany(aUserInputs.GetInput("company"));
				}
			    if(aUserInputs.GetInput("contact")!=null)
			    {
			    	aCustomer.SetContact(aUserInputs.GetInput("contact"));
			    }
			    if(aUserInputs.GetInput("firstname")!=null)
			    {
			    	// Fields with no dedicated setter are set by passing "Name=value" to Option.
			    	// Calling Option with a bare name reads the value back, as the later methods do.
			    	aCustomer.Option("FirstName=" + aUserInputs.GetInput("firstname"));
			    }
			    if(aUserInputs.GetInput("lastname")!=null)
			    {
			    	aCustomer.Option("LastName=" + aUserInputs.GetInput("lastname"));
			    }
			    if(aUserInputs.GetInput("salutation")!=null)
			    {
			    	aCustomer.Option("Salutation=" + aUserInputs.GetInput("salutation"));
			    }
			    if(aUserInputs.GetInput("middleinitial")!=null)
			    {
			    	aCustomer.Option("MiddleInitial=" + aUserInputs.GetInput("middleinitial"));
			    }
			    if(aUserInputs.GetInput("alternatecontact")!=null)
			    {
			    	aCustomer.SetAlternateContact(aUserInputs.GetInput("alternatecontact"));
			    }
			    if(aUserInputs.GetInput("printas")!=null)
			    {
			    	aCustomer.Option("PrintAs=" + aUserInputs.GetInput("printas"));
			    }
			    if(aUserInputs.GetInput("phone")!=null)
			    {
			    	aCustomer.SetPhone(aUserInputs.GetInput("phone"));
			    }
			    if(aUserInputs.GetInput("alternatephone")!=null)
			    {
			    	aCustomer.SetAlternatePhone(aUserInputs.GetInput("alternatephone"));
			    }
			    if(aUserInputs.GetInput("fax")!=null)
			    {
			    	aCustomer.SetFax(aUserInputs.GetInput("fax"));
			    }
			    if(aUserInputs.GetInput("email")!=null)
			    {
			    	aCustomer.SetEmail(aUserInputs.GetInput("email"));
			    }
			    if(aUserInputs.GetInput("cc")!=null)
			    {
			    	aCustomer.Option("Cc=" + aUserInputs.GetInput("cc"));
			    }
			    if(aUserInputs.GetInput("classid")!=null)
			    {
			    	aCustomer.Option("ClassId=" + aUserInputs.GetInput("classid"));
			    }
			    if(aUserInputs.GetInput("classname")!=null)
			    {
			    	aCustomer.Option("ClassName=" + aUserInputs.GetInput("classname"));
			    }
			    if (aUserInputs.GetInput("creditlimit") != null)
                {
                    aCustomer.SetCreditLimit(aUserInputs.GetInput("creditlimit"));
			    }
			    if(aUserInputs.GetInput("type")!=null)
			    {
			    	aCustomer.SetTypeName(aUserInputs.GetInput("type"));
			    }
			    if(aUserInputs.GetInput("typeid")!=null)
			    {
			    	aCustomer.SetTypeId(aUserInputs.GetInput("typeid"));
                }
                if (aUserInputs.GetInput("resalenumber") != null)
                {
                    aCustomer.SetResaleNumber(aUserInputs.GetInput("resalenumber"));
                }
                if (aUserInputs.GetInput("salesrep") != null)
                {
                    aCustomer.SetSalesRepName(aUserInputs.GetInput("salesrep"));
                }
                if (aUserInputs.GetInput("salesrepid") != null)
                {
                    aCustomer.SetSalesRepId(aUserInputs.GetInput("salesrepid"));
                }
                if (aUserInputs.GetInput("parentname") != null)
                {
                    aCustomer.SetParentName(aUserInputs.GetInput("parentname"));
                }
                if (aUserInputs.GetInput("parentid") != null)
                {
                    aCustomer.SetParentId(aUserInputs.GetInput("parentid"));
                }
                if (aUserInputs.GetInput("taxcode") != null)
                {
                    aCustomer.SetTaxCodeName(aUserInputs.GetInput("taxcode"));
                }
                if (aUserInputs.GetInput("taxcodeid") != null)
                {
                    aCustomer.SetTaxCodeId(aUserInputs.GetInput("taxcodeid"));
                }
                if (aUserInputs.GetInput("taxitem") != null)
                {
                    aCustomer.SetTaxItemName(aUserInputs.GetInput("taxitem"));
                }
                if (aUserInputs.GetInput("taxitemid") != null)
                {
                    aCustomer.SetTaxItemId(aUserInputs.GetInput("taxitemid"));
                }
                if (aUserInputs.GetInput("salestaxcountry") != null)
                {
                    aCustomer.Option("SalesTaxCountry=" + aUserInputs.GetInput("salestaxcountry"));
                }
                if (aUserInputs.GetInput("pricelevel") != null)
                {
                    aCustomer.Option("PriceLevelName=" + aUserInputs.GetInput("pricelevel"));
                }
                if (aUserInputs.GetInput("pricelevelid") != null)
                {
                    aCustomer.Option("PriceLevelId=" + aUserInputs.GetInput("pricelevelid"));
                }
                if (aUserInputs.GetInput("terms") != null)
                {
                    aCustomer.SetTermsName(aUserInputs.GetInput("terms"));
                }
                if (aUserInputs.GetInput("termsid") != null)
                {
                    aCustomer.SetTermsId(aUserInputs.GetInput("termsid"));
                }
                if (aUserInputs.GetInput("currencyname") != null)
                {
                    aCustomer.Option("CurrencyName=" + aUserInputs.GetInput("currencyname"));
                }
                if (aUserInputs.GetInput("currencyid") != null)
                {
                    aCustomer.Option("CurrencyId=" + aUserInputs.GetInput("currencyid"));
			    }
			    // isactive is converted with TextConverter.IsTrue, and the expiry month and year with TextConverter.ParseIntOrZero.
			    // These fields are skipped when empty rather than converting an empty string.
			    if(!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("isactive")))
			    {
				    aCustomer.SetIsActive(rqo150v.TextConverter.IsTrue(aUserInputs.GetInput("isactive")));
                }
                if (aUserInputs.GetInput("creditcardaddress") != null)
                {
                    aCustomer.SetCreditCardAddress(aUserInputs.GetInput("creditcardaddress"));
                }
                if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("creditcardexpmonth")))
                {
                    aCustomer.SetCreditCardExpirationMonth(rqo150v.TextConverter.ParseIntOrZero(aUserInputs.GetInput("creditcardexpmonth")));
                }
                if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("creditcardexpyear")))
                {
                    aCustomer.SetCreditCardExpirationYear(rqo150v.TextConverter.ParseIntOrZero(aUserInputs.GetInput("creditcardexpyear")));
                }
                if (aUserInputs.GetInput("creditcardnameoncard") != null)
                {
                    aCustomer.SetCreditCardNameOnCard(aUserInputs.GetInput("creditcardnameoncard"));
                }
                if (aUserInputs.GetInput("creditcardnumber") != null)
                {
                    aCustomer.SetCreditCardNumber(aUserInputs.GetInput("creditcardnumber"));
                }
                if (aUserInputs.GetInput("creditcardpostalcode") != null)
                {
                    aCustomer.SetCreditCardPostalCode(aUserInputs.GetInput("creditcardpostalcode"));
                }
                if (aUserInputs.GetInput("jobstatus") != null)
                {
                    aCustomer.Option("JobStatus=" + aUserInputs.GetInput("jobstatus"));
                }
                if (aUserInputs.GetInput("jobstartdate") != null)
                {
                    // Job dates are passed through n before being set. The other job fields are
                    // set as given.
                    aCustomer.Option("JobStartDate=" + FormatDate(aUserInputs.GetInput("jobstartdate")));
                }
                if (aUserInputs.GetInput("jobprojectedenddate") != null)
                {
                    aCustomer.Option("JobProjectedEndDate=" + FormatDate(aUserInputs.GetInput("jobprojectedenddate")));
                }
                if (aUserInputs.GetInput("jobenddate") != null)
                {
                    aCustomer.Option("JobEndDate=" + FormatDate(aUserInputs.GetInput("jobenddate")));
                }
                if (aUserInputs.GetInput("jobdescription") != null)
                {
                    aCustomer.Option("JobDescription=" + aUserInputs.GetInput("jobdescription"));
                }
                if (aUserInputs.GetInput("jobtype") != null)
                {
                    aCustomer.Option("JobType=" + aUserInputs.GetInput("jobtype"));
                }
                if (aUserInputs.GetInput("jobtypeid") != null)
                {
                    aCustomer.Option("JobTypeId=" + aUserInputs.GetInput("jobtypeid"));
                }
                if (aUserInputs.GetInput("notes") != null)
                {
                    // Notes can be set directly only while simplifyaggregates is off and the
                    // request version is below 12. The version is read from GetVersion with 8.0 as the
                    // default. In all other cases the request fails and notesaggregate has to be
                    // used.
                    if (!bSimlifyAggregates && rqo150v.InputHelper.ParseDouble(aCustomer.GetVersion(),8.0)<12)
                    {
                        aCustomer.SetNotes(aUserInputs.GetInput("notes"));
                    }
				    else
                    {
                        // This is thrown inside the try, so the caller receives it wrapped in
                        // another QBOperationException by the catch below.
                        throw new rqo150v.QBOperationException("This Notes field may not be updated in QBXMLVersion 12.0 or higher. Please use the NotesAggregate field instead.");
                    }
                }
                if (aUserInputs.GetInput("preferreddeliverymethod") != null)
                {
                    // Matching ignores case, and the value is sent in the fixed spelling Fax,
                    // Email or None. Any other value is dropped without an error.
                    string lowerCaseDeliv = aUserInputs.GetInput("preferreddeliverymethod").ToLower();
                    if(lowerCaseDeliv.Equals("fax"))
                    {
                        aCustomer.Option("PreferredDeliveryMethod=Fax");
                    }
                    else if(lowerCaseDeliv.Equals("email"))
                    {
                        aCustomer.Option("PreferredDeliveryMethod=Email");
                    }
                    else if(lowerCaseDeliv.Equals("none"))
                    {
                        aCustomer.Option("PreferredDeliveryMethod=None");
                    }
                }
                if (aUserInputs.GetInput("preferredpaymentmethodname") != null)
                {
                    aCustomer.Option("PreferredPaymentMethodName=" + aUserInputs.GetInput("preferredpaymentmethodname"));
                }
                if (aUserInputs.GetInput("preferredpaymentmethodid") != null)
                {
                    aCustomer.Option("PreferredPaymentMethodId=" + aUserInputs.GetInput("preferredpaymentmethodid"));
			    }
            }
            catch(System.Exception e)
            {
                // Every failure, including the QBOperationException thrown above, reaches the caller wrapped in a
                // new QBOperationException.
                throw new rqo150v.QBOperationException(e);
            }
        }
        
        /// <summary>
        /// Prepare notes aggregates addition or deletion.
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for this customer input.</param>
        /// <param name="aCustomer">The customer input within Intuit QBXML request.</param>
        protected internal void SetNotes(rqo150v.IScriptContext aUserInputs, rqo150v.QBCustomerComponent aCustomer)
        {
            try
            {
                int noteCount = aUserInputs.GetInputCount("note");  
                // This is the number of notes already on the record, or 0 when the count is
                // missing or not a number. Update mode numbers new notes after it.
                int addNotes = rqo150v.InputHelper.ParseInt(aCustomer.Option("AdditionalNotesCount"),0);
                int addCount = 0;
                for (int i = 0; i < noteCount; i++ )
                {
                    if(this.Mode()==rqo150v.BuilderMode.Add) //add
                    {
                        // Add mode numbers notes from 0 with no NoteID. It rewrites the count on
                        // every pass, so the count ends equal to the number of note inputs.
                        aCustomer.Option("AdditionalNotesCount=" + (i + 1));
                        aCustomer.Option("AdditionalNotesAggregate[" + i + "]=<Note>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("note", i)) + "</Note>");
                    }
                    else if (this.Mode() == rqo150v.BuilderMode.Update)
                    {
                        string behavior = aUserInputs.GetInputAt("notebehavior", i);
                        string idAt = aUserInputs.GetInputAt("noteid", i);
                        // In update mode a note is treated as ADD, whatever its notebehavior says,
                        // when its noteid is missing, not a number, negative, or not below the
                        // existing count. With 3 existing notes the only valid ids are 0 to 2.
                        if(rqo150v.InputHelper.ParseInt(idAt,-1)<0 ||  rqo150v.InputHelper.ParseInt(idAt, -1) > (addNotes-1))
                        {
                            behavior = "ADD";
                        }
                        // Behavior is compared case-sensitively. Any value other than ADD or
                        // UPDATE leaves the note untouched.
                        if (behavior == "ADD")
                        {
                            // New notes follow the existing ones without a gap. The NoteID written
                            // always equals the aggregate index, and AdditionalNotesCount is set
                            // one past the highest index written.
                            int aggregateAddId = addNotes + addCount;
                            addCount++;
                            aCustomer.Option("AdditionalNotesCount=" + (aggregateAddId + 1));
                            aCustomer.Option("AdditionalNotesAggregate[" + aggregateAddId + "]=<NoteID>" + aggregateAddId + "</NoteID><Note>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("note", i)) + "</Note>");
                        }
                        else if (behavior == "UPDATE")
                        {
                            // UPDATE replaces the aggregate at the given noteid, which the range
                            // check above has already kept within the existing notes.
                            aCustomer.Option("AdditionalNotesAggregate[" + idAt + "]=<NoteID>" + idAt + "</NoteID><Note>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("note", i)) + "</Note>");
                        }
                    }
                }
            }
            catch(System.Exception e)
            {
                throw new rqo150v.QBOperationException(e);
            }
        }

        /// <summary>
        /// Prepare Shiptos.
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for this customer input.</param>
        /// <param name="aCustomer">The customer input within Intuit QBXML request.</param>
        protected internal void SetShipTos(rqo150v.IScriptContext aUserInputs, rqo150v.QBCustomerComponent aCustomer)
        {
            try
            {
                string updateNames = "";
                if (this.Mode() == rqo150v.BuilderMode.Add)
                {
                    // Add mode takes the ship-to count from the shiptoname inputs. Each line is
                    // built by i, so a line with every column blank yields an empty aggregate.
                    int shipToCount = aUserInputs.GetInputCount("shiptoname");
                    aCustomer.Option("ShipToAddressCount=" + shipToCount);
                    for (int i = 0; i < shipToCount; i++)
                    {
                        string shipToAgg = this.ShipToXml(aUserInputs, i);
                        aCustomer.Option("ShipToAddressAggregate[" + i + "]=" + shipToAgg);
                    }
                }
                else if(this.Mode()==rqo150v.BuilderMode.Update)
                {
                    // An update starts from the ship-to aggregates already on the record. They are
                    // loaded into a list that the behaviors below edit in input order.
                    int arrLen = rqo150v.InputHelper.ParseIntOrZero(aCustomer.Option("ShipToAddressCount"));
                    ArrayList shipToAggs = new ArrayList();
                    for (int i = 0; i < arrLen; i++)
                    {
                        rqo150v.AddressAggregate newAgg = new rqo150v.AddressAggregate();
                        newAgg.Load(aCustomer.Option("ShipToAddressAggregate[" + i + "]"));
                        shipToAggs.Add(newAgg);
                    }
                    // The number of shiptobehavior entries drives the loop. shiptoname,
                    // shiptoaddr1 and the other ship-to inputs are read at the same index.
                    int shipToCount = aUserInputs.GetInputCount("shiptobehavior");
                    // With no shiptobehavior inputs, an update applies the single-value shipping
                    // fields to the first existing ship-to only. Empty inputs keep the stored
                    // values, and nothing happens when the customer has no ship-to yet.
                    if (shipToCount == 0 && arrLen>0)
                    {
                        //Customer is currently hard coded to update the first aggregate when there is no behavior.
                        rqo150v.AddressAggregate newAgg = (rqo150v.AddressAggregate) shipToAggs[0];
                        if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("shippingline1"))) { newAgg.SetAddr1(aUserInputs.GetInput("shippingline1")); }
                        if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("shippingline2"))) { newAgg.SetAddr2(aUserInputs.GetInput("shippingline2")); }
                        if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("shippingline3"))) { newAgg.SetAddr3(aUserInputs.GetInput("shippingline3")); }
                        if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("shippingline4"))) { newAgg.SetAddr4(aUserInputs.GetInput("shippingline4")); }
                        if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("shippingline5"))) { newAgg.SetAddr5(aUserInputs.GetInput("shippingline5")); }
                        if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("shippingcity"))) { newAgg.SetCity(aUserInputs.GetInput("shippingcity")); }
                        if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("shippingstate"))) { newAgg.SetState(aUserInputs.GetInput("shippingstate")); }
                        if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("shippingpostalcode"))) { newAgg.SetPostalCode(aUserInputs.GetInput("shippingpostalcode")); }
                        if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("shippingcountry"))) { newAgg.SetCountry(aUserInputs.GetInput("shippingcountry")); }
                        if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInput("shippingnote"))) { newAgg.SetNote(aUserInputs.GetInput("shippingnote")); }
                        // This is written straight back to slot 0. The final loop below writes the
                        // list again over the same slots.
                        aCustomer.Option("ShipToAddressAggregate[0]=" + newAgg.ToXml());
                    }
                    for (int i = 0; i < shipToCount; i++)
                    {
                        string shiptobehavior = aUserInputs.GetInputAt("shiptobehavior", i);
                        // Behaviors are matched exactly and case-sensitively. Anything other than
                        // DELETE, UPDATE or ADD is skipped.
                        if (shiptobehavior.Equals("DELETE"))
                        {
                            string userNameDelete = aUserInputs.GetInputAt("shiptoname", i);
                            for (int j = 0; j < shipToAggs.Count; j++)
                            {
                                rqo150v.AddressAggregate aggVal = (rqo150v.AddressAggregate)shipToAggs[j];
                                string aggregateXml = aggVal.ToXml();
                                // Only the first ship-to whose Name equals the input is removed. A
                                // name with no match removes nothing.
                                if(userNameDelete.Equals(this.GetTagValue(aggregateXml,"Name")))
                                {
                                    shipToAggs.RemoveAt(j);
                                    break;
                                }
                            }                          
                        }
                        else if (shiptobehavior.Equals("UPDATE"))
                        {
                            string userName = aUserInputs.GetInputAt("shiptoname", i);
                            bool foundIt = false;
                            //Update and replace a shipto aggregate if it is found in QuickBooks customer record.
                            for (int j = 0; j < shipToAggs.Count; j++)
                            {
                                rqo150v.AddressAggregate aggVal = (rqo150v.AddressAggregate)shipToAggs[j];
                                string aggregateXml = aggVal.ToXml();
                                // Matching is by exact, case-sensitive Name. Only non-empty inputs
                                // overwrite the stored parts, so a blank column keeps the current
                                // value.
                                if(userName.Equals(this.GetTagValue(aggregateXml,"Name")))
                                {
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoaddr1", i))) { aggVal.SetAddr1(aUserInputs.GetInputAt("shiptoaddr1", i)); }
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoaddr2", i))) { aggVal.SetAddr2(aUserInputs.GetInputAt("shiptoaddr2", i)); }
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoaddr3", i))) { aggVal.SetAddr3(aUserInputs.GetInputAt("shiptoaddr3", i)); }
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoaddr4", i))) { aggVal.SetAddr4(aUserInputs.GetInputAt("shiptoaddr4", i)); }
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoaddr5", i))) { aggVal.SetAddr5(aUserInputs.GetInputAt("shiptoaddr5", i)); }
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptocity", i))) { aggVal.SetCity(aUserInputs.GetInputAt("shiptocity", i)); }
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptostate", i))) { aggVal.SetState(aUserInputs.GetInputAt("shiptostate", i)); }
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptocountry", i))) { aggVal.SetCountry(aUserInputs.GetInputAt("shiptocountry", i)); }
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptopostalcode", i))) { aggVal.SetPostalCode(aUserInputs.GetInputAt("shiptopostalcode", i)); }
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptonote", i))) { aggVal.SetNote(aUserInputs.GetInputAt("shiptonote", i)); }
                                    // DefaultShipTo is set through the "Name=value" form rather
                                    // than a dedicated setter, using the raw input text.
                                    if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptodefaultshipto", i))) { aggVal.Part("DefaultShipTo=" + aUserInputs.GetInputAt("shiptodefaultshipto", i)); }
                                    foundIt = true;
                                    // Updated and added names are collected in a comma-separated
                                    // list, which the deleteabsentlines step below checks against.
                                    updateNames += userName + ",";
                                    break;
                                }
                            }

                            //If Aggregate not found in qb add a new aggregate.
                            if (!foundIt)
                            {
                                // An UPDATE for a name not on the record becomes an add, built
                                // from the same inputs.
                                rqo150v.AddressAggregate newAgg = new rqo150v.AddressAggregate();
                                newAgg.Load(this.ShipToXml(aUserInputs, i));
                                shipToAggs.Add(newAgg);
                            }
                        }
                        else if (shiptobehavior.Equals("ADD"))
                        {
                            rqo150v.AddressAggregate newAgg = new rqo150v.AddressAggregate();
                            newAgg.Load(this.ShipToXml(aUserInputs, i));
                            updateNames += aUserInputs.GetInputAt("shiptoname", i) + ",";
                            shipToAggs.Add(newAgg);
                        }
                    }
                    //Remove shipto aggs that are not in the request
                    if(this.Mode()==rqo150v.BuilderMode.Update)
                    {
                        if (aUserInputs.GetInput("deleteabsentlines")!=null)
                        {
                            // The option is lowercased and searched as a substring, so it may list
                            // several tokens. Only customershippingaddresses affects ship-tos
                            // here.
                            string deleteabsentlines = aUserInputs.GetInput("deleteabsentlines").ToLower();
                            if (deleteabsentlines.Contains("customershippingaddresses"))
                            {
                                for (int i = 0; i < shipToAggs.Count; i++)
                                {
                                    rqo150v.AddressAggregate currentAggregate = (rqo150v.AddressAggregate)shipToAggs[i];
                                    string name = currentAggregate.Part("Name");
                                    if (("," + updateNames).IndexOf("," + name + ",") == -1)
                                    {
                                        for (int j = 0; j < int.Parse(aCustomer.Option("ShipToAddressCount")); j++)
                                        {
                                            string aggregateXml=aCustomer.Option("ShipToAddressAggregate[" + j + "]");
                                            if(name.Equals(this.GetTagValue(aggregateXml,"Name")))
                                            {
                                                // A ship-to of the record that the request does not
                                                // name is taken out of the list written back below.
                                                shipToAggs.RemoveAt(i--);
                                                break;
                                            }
                                        }
                                    }                                    
                                }
                            }
                        }
                    }
                    //Put Aggregates back into Input message for QB  
                    aCustomer.Option("ShipToAddressCount=" + shipToAggs.Count);
                    // ShipToAddressCount was just reset to the list size, and the list is written
                    // from slot 0. Removed entries therefore leave no gaps, and the slot order
                    // follows the list.
                    for (int i = 0; i < shipToAggs.Count;i++)
                    {
                        rqo150v.AddressAggregate currAgg = (rqo150v.AddressAggregate)shipToAggs[i];
                        aCustomer.Option("ShipToAddressAggregate[" + i + "]=" + currAgg.ToXml());
                    }
                }
            }
            catch(System.Exception e)
            {
                throw new rqo150v.QBOperationException(e);
            }
        }

        /// <summary>
        /// Helper method prepares Shipto Aggregates.
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for this customer input.</param>
        /// <param name="i">The current index of the iteration.</param>
        protected internal string ShipToXml(rqo150v.IScriptContext aUserInputs, int i)
        {
            string result = "";
            // Each part is written only when its input is not empty, and always in this fixed tag
            // order. qbXML checks element order against its schema, so any new tag must keep its
            // place. Values pass through InputHelper.XmlEscape before being wrapped.
            if(!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoname",i))) { result += "<Name>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptoname", i)) + "</Name>"; }
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoaddr1",i))) { result += "<Addr1>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptoaddr1", i)) + "</Addr1>"; }
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoaddr2",i))) { result += "<Addr2>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptoaddr2", i)) + "</Addr2>"; }
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoaddr3", i))) { result += "<Addr3>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptoaddr3", i)) + "</Addr3>"; }
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoaddr4", i))) { result += "<Addr4>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptoaddr4", i)) + "</Addr4>"; }
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptoaddr5", i))) { result += "<Addr5>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptoaddr5", i)) + "</Addr5>"; }
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptocity", i))) { result += "<City>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptocity", i)) + "</City>";}
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptostate", i))) { result += "<State>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptostate", i)) + "</State>";}
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptopostalcode", i))) { result += "<PostalCode>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptopostalcode", i)) + "</PostalCode>";}
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptocountry", i))) { result += "<Country>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptocountry", i)) + "</Country>";}
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptonote", i))) { result += "<Note>" + rqo150v.InputHelper.XmlEscape(aUserInputs.GetInputAt("shiptonote", i)) + "</Note>";}
            if (!rqo150v.InputHelper.IsEmpty(aUserInputs.GetInputAt("shiptodefaultshipto", i)))
            {
                // The input is read with InputHelper.ParseBool using false as the fallback, and it is always
                // written as the literal true or false.
                if (rqo150v.InputHelper.ParseBool(aUserInputs.GetInputAt("shiptodefaultshipto", i), false))
                {
                    result += "<DefaultShipTo>true</DefaultShipTo>";
                }
                else
                {
                    result += "<DefaultShipTo>false</DefaultShipTo>";
                }
            }
            return result;
        }

        /// <summary>
        /// Customfield addition method.
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for this customer input.</param>
        /// <param name="aCustomer">The customer input within Intuit QBXML request.</param>
        protected internal void SetCustomFields(rqo150v.IScriptContext aUserInputs, rqo150v.QBCustomerComponent aCustomer)
        {
            int cfCount = aUserInputs.GetInputCount("customfield_name");
            bool foundOne = false;
            if(cfCount>0)
            {
                // When any custom field name is given, Read is called with the record's id (Vd,
                // which is output as id) before the values are set. It is called again afterwards
                // if at least one value was set.
                aCustomer.Read(aCustomer.GetId());
            }
            //Add all datafields that were filled by the user.
            for(int i=0;i<cfCount;i++)
            {
                string cfName = aUserInputs.GetInputAt("customfield_name", i);
                // Blank names are skipped. Names and values are paired by index.
                if (!rqo150v.InputHelper.IsEmpty(cfName))
                {
                    string cfValue = aUserInputs.GetInputAt("customfield_value", i);
                    // A missing value is still set, as an empty string, rather than being skipped.
                    cfValue = cfValue == null ? "" : cfValue;
                    aCustomer.SetCustomField(cfName, cfValue);
                    foundOne = true;
                }
            }
            if(foundOne)
            {
                aCustomer.Read(aCustomer.GetId());
            }
        }


        /// <summary>
        /// Parse the Customer response.
        /// </summary>
        /// <param name="aRow">The current customer element.</param>
        /// <param name="aCustomer">The customer retrieved from QuickBooks.</param>
        protected internal void ReturnResult(rqo150v.IScriptContext aRow, rqo150v.QBCustomerComponent aCustomer)
        {
             // Used when there is no following row, so an empty string is passed as the rows@next
             // value.
             this.ReturnResultWithNext(aRow,aCustomer,"");
        }

        /// <summary>
        /// Parse the Customer response.
        /// </summary>
        /// <param name="aRow">The current customer element.</param>
        /// <param name="aCustomer">The customer retrieved from QuickBooks.</param>
        protected internal void ReturnResultWithNext(rqo150v.IScriptContext aRow, rqo150v.QBCustomerComponent aCustomer, string aLastRow)
        {
            try
            {
                // The response is logged before any row is built.
                this.LogResponse(aRow, aCustomer);
                string outputItem = aRow.GetInput("outputitem");
                //If only Shipto Return shiptos in a pipeline
                if (!rqo150v.InputHelper.IsEmpty(outputItem) && outputItem.Equals("shipto"))
                {
                    this.OutputShipTos(aRow, aCustomer, true, aLastRow);
                }
                //If only Note return note in a pipeline
                else if (!rqo150v.InputHelper.IsEmpty(outputItem) && outputItem.Equals("note"))
                {
                   this.OutputNotes(aRow, aCustomer, true, aLastRow);
                }
                else
                {
                    // rw must run before OutputNotes, because OutputNotes may overwrite the notes
                    // column with the joined notes.
                    this.WriteCustomer(aRow, aCustomer);
                    //No output condition is specified output all.
                    this.OutputShipTos(aRow, aCustomer, false, aLastRow);
                    this.OutputNotes(aRow, aCustomer, false, aLastRow);
                    // The full-record path emits exactly one row. Its ship-to and note columns
                    // hold what the two calls above wrote.
                    aRow.SetOutput("rows@next", aLastRow);
                    aRow.EmitRow();
                }
            }
            catch(System.Exception e)
            {
                throw new rqo150v.QBOperationException(e);
            }
        }

        /// <summary>
        /// Shipping address outputs assigner.
        /// </summary>
        /// <param name="aRow">The current customer element.</param>
        /// <param name="aCustomer">The customer retrieved from QuickBooks.</param>
        /// <param name="outputOnly">Flag to signal Shipping address outputs only.</param>
        private void OutputShipTos(rqo150v.IScriptContext aRow, rqo150v.QBCustomerComponent aCustomer, bool outputOnly, string aLastRow)
        {
            //output the Shipping addresses as pipeline delimited.
            int addrCount = rqo150v.InputHelper.ParseIntOrZero(aCustomer.Option("ShipToAddressCount"));
            for (int i = 0; i < addrCount; i++)
            {
                string shipToAgg = aCustomer.Option("ShipToAddressAggregate[" + i + "]");
                aRow.SetOutput("shiptoname#",this.GetTagValue(shipToAgg,"Name"));
                aRow.SetOutput("shiptoaddr1#", this.GetTagValue(shipToAgg, "Addr1"));
                aRow.SetOutput("shiptoaddr2#", this.GetTagValue(shipToAgg, "Addr2"));
                aRow.SetOutput("shiptoaddr3#", this.GetTagValue(shipToAgg, "Addr3"));
                aRow.SetOutput("shiptoaddr4#", this.GetTagValue(shipToAgg, "Addr4"));
                aRow.SetOutput("shiptoaddr5#", this.GetTagValue(shipToAgg, "Addr5"));
                aRow.SetOutput("shiptocity#", this.GetTagValue(shipToAgg, "City"));
                aRow.SetOutput("shiptostate#", this.GetTagValue(shipToAgg, "State"));
                aRow.SetOutput("shiptopostalcode#", this.GetTagValue(shipToAgg, "PostalCode"));
                aRow.SetOutput("shiptocountry#", this.GetTagValue(shipToAgg, "Country"));
                aRow.SetOutput("shiptonote#", this.GetTagValue(shipToAgg, "Note"));
                aRow.SetOutput("shiptodefaultshipto#", this.GetTagValue(shipToAgg, "DefaultShipTo"));
                //If only Shiptos are being output.
                if(outputOnly)
                {
                    // In output-only mode each ship-to row also carries all customer fields from
                    // rw.
                    this.WriteCustomer(aRow, aCustomer);
                    aRow.SetOutput("rows@next", aLastRow);
                    aRow.EmitRow();
                }
            }
        }

        /// <summary>
        /// Note Address aggregates.
        /// </summary>
        /// <param name="aRow">The current customer element.</param>
        /// <param name="aCustomer">The customer retrieved from QuickBooks.</param>
        /// <param name="outputOnly">Flag to signal Note aggregates outputs only.</param>
        private void OutputNotes(rqo150v.IScriptContext aRow, rqo150v.QBCustomerComponent aCustomer, bool outputOnly, string aLastRow)
        {
            //output the notes as a concatenated string
            bool simpAggs = false;
            if (!rqo150v.InputHelper.IsEmpty(aRow.GetInput("simplifyaggregates")))
            {
                simpAggs = rqo150v.InputHelper.ParseBool(aRow.GetInput("simplifyaggregates"), false);
            }
            double qbVer = rqo150v.InputHelper.ParseDouble(aCustomer.GetVersion(), 8);
            rqo150v.StringBuffer sb2 = new rqo150v.StringBuffer();
            int addNotes = rqo150v.InputHelper.ParseIntOrZero(aCustomer.Option("AdditionalNotesCount"));
            for (int i = 0; i < addNotes; i++)
            {
                string addNoteAgg = aCustomer.Option("AdditionalNotesAggregate[" + i + "]");
                string date = this.GetTagValue(addNoteAgg, "Date");
                string note = this.GetTagValue(addNoteAgg, "Note");
                // Notes are joined only in the full-record path with simplifyaggregates on.
                // Entries are separated by a blank line, so notes "A" dated D1 and "B" dated D2
                // give "D1: A\r\n\r\nD2: B".
                if (simpAggs && !outputOnly)
                {
                    if (sb2.GetLength() > 0)
                    {
                        sb2.Append("\r\n\r\n");
                    }
                    sb2.Append(date + ": " + note);
                }
                //Individual aggregate outputs.
                aRow.SetOutput("noteid#",this.GetTagValue(addNoteAgg,"NoteID"));
                aRow.SetOutput("date#",date);
                aRow.SetOutput("note#",note);
                if (outputOnly)
                {
                    this.WriteCustomer(aRow, aCustomer);
                    aRow.SetOutput("rows@next", aLastRow);
                    aRow.EmitRow();
                }
            }
            //Simplified and not output only return concatenated string of notes.
            if (simpAggs && !outputOnly && qbVer >= 12)
            {
                // The joined text replaces the notes column only for version 12 or higher (from
                // GetVersion, default 8). Below that, the value rw set from GetNotes stays.
                aRow.SetOutput("notes", sb2.ToString());
            }
        }

        /// <summary>
        /// Helper method that extracts data from aggregates.
        /// </summary>
        /// <param name="xml">The source string to search in.</param>
        /// <param name="tagName">The target tag to search for.</param>
        private string GetTagValue(string xml, string tagName)
        {
            string result = "";
            // Start is the index just past the opening tag and end is the index of the closing
            // tag. For "<Name>Home</Name>" and "Name" these are 6 and 10. A missing opening tag
            // gives -1 plus the tag length and a missing closing tag gives -1, so the check below
            // leaves the result empty. The angle brackets are part of the search, so "Note" never
            // matches inside "<NoteID>" and "Name" never matches "<FullName>". Only the first
            // occurrence is read.
            int start = xml.IndexOf("<" + tagName + ">") + ("<" + tagName + ">").Length;
            int end = xml.IndexOf("</" + tagName + ">");
            if (end>start)
            {
                result = rqo150v.SubstringHelper.Between(xml, start, end);
            }
            result = rqo150v.InputHelper.XmlUnescape(result);
            return result;
        }

        /// <summary>
        /// A helper method that walks through the response and extracts customer fields.
        /// </summary>
        /// <param name="aRow">The current customer element.</param>
        /// <param name="aCustomer">The customer retrieved from QuickBooks.</param>
        protected internal void WriteCustomer(rqo150v.IScriptContext aRow, rqo150v.QBCustomerComponent aCustomer)
        {
            // The response is logged again every time rw runs. With a log file, it therefore
            // appears once more for each row built.
            this.LogResponse(aRow,aCustomer);
            aRow.SetOutput("accountnumber", aCustomer.GetAccountNumber());
            aRow.SetOutput("id", aCustomer.GetId());
            aRow.SetOutput("name", aCustomer.GetName());
            aRow.SetOutput("fullname", aCustomer.Option("FullName"));
            aRow.SetOutput("firstname", aCustomer.Option("FirstName"));
            aRow.SetOutput("middleinitial", aCustomer.Option("MiddleInitial"));
            aRow.SetOutput("lastname", aCustomer.Option("LastName"));
            aRow.SetOutput("salutation", aCustomer.Option("Salutation"));
            aRow.SetOutput("company", aCustomer.GetCompany());
            aRow.SetOutput("contact", aCustomer.GetContact());
            aRow.SetOutput("alternatecontact", aCustomer.GetAlternateContact());
            aRow.SetOutput("printas", aCustomer.Option("PrintAs"));
            aRow.SetOutput("phone", aCustomer.GetPhone());
            aRow.SetOutput("fax", aCustomer.GetFax());
            aRow.SetOutput("alternatephone", aCustomer.GetAlternatePhone());
            aRow.SetOutput("email", aCustomer.GetEmail());
            aRow.SetOutput("cc",aCustomer.Option("Cc"));
            aRow.SetOutput("classid",aCustomer.Option("ClassId"));
            aRow.SetOutput("classname", aCustomer.Option("ClassName"));
            aRow.SetOutput("notes", aCustomer.GetNotes());
            aRow.SetOutput("preferreddeliverymethod", aCustomer.Option("PreferredDeliveryMethod"));
            // A null balance or customerbalance becomes an empty string. timecreated and
            // timemodified below are set only when they are not empty.
            aRow.SetOutput("balance", aCustomer.GetBalance()??"");
            aRow.SetOutput("customerbalance", aCustomer.Option("NonInclusiveBalance")??"");
            aRow.SetOutput("preferredpaymentmethodname",aCustomer.Option("PreferredPaymentMethodName"));
            aRow.SetOutput("preferredpaymentmethodid",aCustomer.Option("PreferredPaymentMethodId"));
            WriteAddress(aRow,"billing",aCustomer.GetBillingAddress());
            WriteAddress(aRow, "shipping", aCustomer.GetShippingAddress());
            aRow.SetOutput("sublevel", aCustomer.Option("Sublevel"));
            aRow.SetOutput("editsequence",aCustomer.Option("EditSequence"));
            if(!rqo150v.InputHelper.IsEmpty(aCustomer.Option("TimeCreated")))
            {
                aRow.SetOutput("timecreated",aCustomer.Option("TimeCreated"));
            }
            if (!rqo150v.InputHelper.IsEmpty(aCustomer.Option("TimeModified")))
            {
                aRow.SetOutput("timemodified", aCustomer.Option("TimeModified"));
            }
            aRow.SetOutput("creditlimit", aCustomer.GetCreditLimit());
            aRow.SetOutput("type", aCustomer.GetTypeName());
            aRow.SetOutput("typeid", aCustomer.GetTypeId());
            aRow.SetOutput("resalenumber", aCustomer.GetResaleNumber());
            aRow.SetOutput("salesrep", aCustomer.GetSalesRepName());
            aRow.SetOutput("salesrepid",aCustomer.GetSalesRepId());
            aRow.SetOutput("parentname", aCustomer.GetParentName());
            aRow.SetOutput("parentid",aCustomer.GetParentId());
            aRow.SetOutput("taxcode", aCustomer.GetTaxCodeName());
            aRow.SetOutput("taxcodeid", aCustomer.GetTaxCodeId());
            aRow.SetOutput("taxitem", aCustomer.GetTaxItemName());
            aRow.SetOutput("taxitemid", aCustomer.GetTaxItemId());
            aRow.SetOutput("salestaxcountry", aCustomer.Option("SalesTaxCountry"));
            aRow.SetOutput("pricelevel",aCustomer.Option("PriceLevelName"));
            aRow.SetOutput("pricelevelid", aCustomer.Option("PriceLevelId"));
            aRow.SetOutput("terms", aCustomer.GetTermsName());
            aRow.SetOutput("termsid", aCustomer.GetTermsId());
            aRow.SetOutput("currencyname",aCustomer.Option("CurrencyName"));
            aRow.SetOutput("currencyid",aCustomer.Option("CurrencyId"));
            aRow.SetOutput("isactive",rqo150v.InputHelper.FormatBool(aCustomer.GetIsActive()));
            aRow.SetOutput("creditcardaddress",aCustomer.GetCreditCardAddress());
            // Concatenating with "" turns the value into a string, and turns a null into an empty
            // string.
            aRow.SetOutput("creditcardexpmonth","" + aCustomer.GetCreditCardExpirationMonth());
            aRow.SetOutput("creditcardexpyear", "" + aCustomer.GetCreditCardExpirationYear());
            aRow.SetOutput("creditcardnameoncard", aCustomer.GetCreditCardNameOnCard());
            aRow.SetOutput("creditcardnumber", aCustomer.GetCreditCardNumber());
            aRow.SetOutput("creditcardpostalcode", aCustomer.GetCreditCardPostalCode());
            string includeJobs = aRow.GetInput("includejobs");
            // Job columns are filled only when includejobs is given and TextConverter.IsTrue reads it as true.
            // Otherwise they are not set on the row.
            if (!rqo150v.InputHelper.IsEmpty(includeJobs) && rqo150v.TextConverter.IsTrue(includeJobs)) //Only if includejobs is selected
            {
                aRow.SetOutput("jobstatus", aCustomer.Option("JobStatus"));
                if (!rqo150v.InputHelper.IsEmpty(aCustomer.Option("JobStartDate")))
                {
                    aRow.SetOutput("jobstartdate", aCustomer.Option("JobStartDate"));
                }
                if (!rqo150v.InputHelper.IsEmpty(aCustomer.Option("JobProjectedEndDate")))
                {
                    aRow.SetOutput("jobprojectedenddate", aCustomer.Option("JobProjectedEndDate"));
                }
                if (!rqo150v.InputHelper.IsEmpty(aCustomer.Option("JobEndDate")))
                {
                    aRow.SetOutput("jobenddate", aCustomer.Option("JobEndDate"));
                }
                aRow.SetOutput("jobdescription", aCustomer.Option("JobDescription"));
                aRow.SetOutput("jobtype", aCustomer.Option("JobTypeName"));
                aRow.SetOutput("jobtypeid", aCustomer.Option("JobTypeId"));
            }
            // Vb is the same response text that LogResponse writes to the log.
            WriteCustomFields(aRow, aCustomer.GetResponse());
        }

        /// <summary>
        /// Log the input message for Customer 
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for the customer input.</param>
        /// <param name="aCustomer">The customer input.</param>
        protected internal void LogRequest(rqo150v.IScriptContext aUserInputs, rqo150v.QBCustomerComponent aCustomer)
        {
            string logFile = aUserInputs.GetInput("logfile");
            if(!rqo150v.InputHelper.IsEmpty(logFile))
            {
                string logText = "";
                if (this.Mode() == rqo150v.BuilderMode.Update)
                {
                    logText += "Update request:\r\n" + aCustomer.GetRequestText() + "\r\n";
                }
                else if(this.Mode() ==rqo150v.BuilderMode.Add)
                {
                    logText += "Add request:\r\n" + aCustomer.GetRequestText() + "\r\n";
                }else
                {
                    logText += rqo150v.InputHelper.TypeName(this) + " request sent\r\n";
                }
                // Logging happens only when logfile is set. Add and update requests log the
                // request text from GetRequestText, and any other mode logs only the class name from TypeName.
                rqo150v.FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + logText);
            }
        }

        /// <summary>
        /// Log the response message for Customer.
        /// </summary>
        /// <param name="aUserInputs">The user parameter settings for the customer input.</param>
        /// <param name="aCustomer">The Customer response</param>
        protected internal void LogResponse(rqo150v.IScriptContext aUserInputs, rqo150v.QBCustomerComponent aCustomer)
        {
            string logFile = aUserInputs.GetInput("logfile");
            if (!rqo150v.InputHelper.IsEmpty(logFile))
            {
                rqo150v.FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\nResponse:\r\n" + aCustomer.GetResponse());
            }
        }

        static QBCustomerBuilder()
        {
            // Built once per process. The shared QBBuilderBase parts and the billing and shipping address
            // outputs are appended after the customer fields.
            rqo150v.QBCustomerBuilder.OutputInfo = "<output name=accountnumber                 desc='The account number of the customer.'/><output name=id                          desc='The unique identifier for this customer.'/><output name=name                        desc='The name of the customer.'/><output name=fullname                    desc='The full name of the customer, including parents in the form Parent:Customer.'/><output name=firstname                   desc='The first name of the customer.'/><output name=middleinitial               desc='The middle initial of the customer.'/><output name=salutation                  desc='A salutation, such as Mr., Mrs., etc.'/><output name=lastname                    desc='The last name of the customer.'/><output name=company                     desc='The name of the company for the customer.'/><output name=contact                     desc='The name of the main contact person for the customer.'/><output name=alternatecontact            desc='The name of an alternate contact person for the customer.'/><output name=printas                     desc='The name print on check. This field only works for QuickBooks Online.'/><output name=phone                       desc='The main telephone number for the customer.'/><output name=fax                         desc='The Fax number for the customer.'/><output name=alternatephone              desc='The alternate telephone number for the customer.'/><output name=email                       desc='The email address for communicating with the customer.'/><output name=cc                          desc='A cc email associated with the customer.'/><output name=classid                     desc='A reference to the class of a customer.'/><output name=classref                    desc='A reference to the class of a customer.'/><output name=notes                       desc='Notes on this customer.'/><output name=notesaggregate              desc='AdditionalNotesAggregate for this customer.'/><output name=preferreddeliverymethod     desc='The preferred delivery method of the customer.'/><output name=sublevel                    desc='The number of ancestors this Customer has.'/><output name=editsequence                desc='An identifier for this copy of the object, used for versioning.'/><output name=balance                     desc='The balance owned by this customer including sub-customers.'/><output name=customerbalance             desc='The balance of the Customer, not including sub-customers.'/><output name=parentname                  desc='This is a reference to a parent Customer.'/><output name=parentid                    desc='This is a reference to a parent Customer.'/><output name=preferredpaymentmethodname  desc='This is a reference to the preferred payment method for the Customer.'/><output name=preferredpaymentmethodid    desc='This is a reference to the preferred payment method for the Customer.'/><output name=resalenumber                desc='The resale number of the Customer, if he/she has one.'/><output name=salesrep                    desc='A reference to a sales rep for the Customer.'/><output name=salesrepid                  desc='A reference to a sales rep for the Customer.'/><output name=isactive                    desc='Whether or not entity is active.'/><output name=currencyname                desc='The name of the type of currency being used.'/><output name=currencyid                  desc='The unique id of the type of currency being used.'/><output name=terms                       desc='A reference to terms of payment for this Customer. A typical example might be \"2% 10 Net 60\", i.e.'/><output name=termsid                     desc='A reference to terms of payment for this Customer.'/><output name=taxcode                     desc='This is a reference to a sales tax code predefined within QuickBooks.'/><output name=taxcodeid                   desc='This is a reference to a sales tax code predefined within QuickBooks.'/><output name=taxitem                     desc='A sales tax item refers to a single sales tax that is collected at a specified rate and paid to a single agency.'/><output name=taxitemid                   desc='A sales tax item refers to a single sales tax that is collected at a specified rate and paid to a single agency.'/><output name=salestaxcountry             desc='Identifies the country collecting applicable sales taxes. Only available in international editons of QuickBooks.'/><output name=pricelevel                  desc='Reference to a price level for the customer.'/><output name=pricelevelid                desc='Reference to a price level for the customer.'/><output name=creditlimit                 desc='The credit limit for this customer.'/><output name=type                        desc='CustomerType refers to a predefined customer type within QuickBooks.'/><output name=typeid                      desc='CustomerType refers to a predefined customer type within QuickBooks.'/><output name=timecreated                 desc='The time the customer was created.'/><output name=timemodified                desc='The time the customer was modified.'/>" + rqo150v.QBBuilderBase.CreditCardOutputInfo + rqo150v.QBBuilderBase.JobOutputInfo + rqo150v.QBBuilderBase.AddressOutputInfo("billing", "Customer", "billing ") + rqo150v.QBBuilderBase.AddressOutputInfo("shipping", "Customer", "shipping ") + rqo150v.QBBuilderBase.CustomFieldOutputInfo;
        }
    }
}
