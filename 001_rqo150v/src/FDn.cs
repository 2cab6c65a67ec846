using System;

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
	internal class FDn : Fyi
	{
		/// <summary>
		/// This is the output descriptor list, filled once in the static constructor.
		/// </summary>
		public static string S;

		/// <summary>
        /// First half portion of the input interfaces for Customer DAO.
        /// </summary>
		protected internal virtual string n()
		{
		    // Builds the input descriptors. Names ending in # are repeated per line and read by
		    // index with sq. shiptobehavior is listed only in update mode (Hd.aik), the only mode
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
                   rqo150v.Fyi.bhq + rqo150v.Fyi.bhp +
                   g("billing","Customer","billing ") +
                   g("shipping", "Customer", "shipping ") +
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
		    	   (dM()==rqo150v.Hd.aik ? "<input name=shiptobehavior#  desc='The behavior for the item. This is required for updating items. There are three behaviors: Add, Delete and Update.' values='ADD,DELETE,UPDATE'/>" : "");
	    }

        /// <summary>
        /// Prepare a customer input class.
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for this customer input.</param>
        /// <param name="aCustomer">The customer input within Intuit QBXML request.</param>
        protected internal void Y(rqo150v.lF aUserInputs, rqo150v.yWj aCustomer)
        {
            try
            {
                // simplifyaggregates stays false unless a non-empty value is given, and Hu.h also
                // falls back to false.
                bool bSimlifyAggregates = false;
                if (!rqo150v.Hu.Fo(aUserInputs.sw("simplifyaggregates")))
                {
                    bSimlifyAggregates = rqo150v.Hu.h(aUserInputs.sw("simplifyaggregates"), false);
                }
                // Plain text fields are sent whenever they are present, even when empty, so an
                // empty input sets the field to empty. Only isactive and the credit card expiry
                // month and year skip empty input, because they are converted first.
                if(aUserInputs.sw("accountnumber")!=null)
                {
                    aCustomer.U(aUserInputs.sw("accountnumber"));
                }
				if(aUserInputs.sw("name")!=null)
				{
					aCustomer.Ud(aUserInputs.sw("name"));
				}
				if(aUserInputs.sw("company")!=null)
				{
					aCustomer.a(aUserInputs.sw("company"));
				}
			    if(aUserInputs.sw("contact")!=null)
			    {
			    	aCustomer.n(aUserInputs.sw("contact"));
			    }
			    if(aUserInputs.sw("firstname")!=null)
			    {
			    	// Fields with no dedicated setter are set by passing "Name=value" to Ul.
			    	// Calling Ul with a bare name reads the value back, as the later methods do.
			    	aCustomer.Ul("FirstName=" + aUserInputs.sw("firstname"));
			    }
			    if(aUserInputs.sw("lastname")!=null)
			    {
			    	aCustomer.Ul("LastName=" + aUserInputs.sw("lastname"));
			    }
			    if(aUserInputs.sw("salutation")!=null)
			    {
			    	aCustomer.Ul("Salutation=" + aUserInputs.sw("salutation"));
			    }
			    if(aUserInputs.sw("middleinitial")!=null)
			    {
			    	aCustomer.Ul("MiddleInitial=" + aUserInputs.sw("middleinitial"));
			    }
			    if(aUserInputs.sw("alternatecontact")!=null)
			    {
			    	aCustomer.W(aUserInputs.sw("alternatecontact"));
			    }
			    if(aUserInputs.sw("printas")!=null)
			    {
			    	aCustomer.Ul("PrintAs=" + aUserInputs.sw("printas"));
			    }
			    if(aUserInputs.sw("phone")!=null)
			    {
			    	aCustomer.Ua(aUserInputs.sw("phone"));
			    }
			    if(aUserInputs.sw("alternatephone")!=null)
			    {
			    	aCustomer.X(aUserInputs.sw("alternatephone"));
			    }
			    if(aUserInputs.sw("fax")!=null)
			    {
			    	aCustomer.Ub(aUserInputs.sw("fax"));
			    }
			    if(aUserInputs.sw("email")!=null)
			    {
			    	aCustomer.UK(aUserInputs.sw("email"));
			    }
			    if(aUserInputs.sw("cc")!=null)
			    {
			    	aCustomer.Ul("Cc=" + aUserInputs.sw("cc"));
			    }
			    if(aUserInputs.sw("classid")!=null)
			    {
			    	aCustomer.Ul("ClassId=" + aUserInputs.sw("classid"));
			    }
			    if(aUserInputs.sw("classname")!=null)
			    {
			    	aCustomer.Ul("ClassName=" + aUserInputs.sw("classname"));
			    }
			    if (aUserInputs.sw("creditlimit") != null)
                {
                    aCustomer.S(aUserInputs.sw("creditlimit"));
			    }
			    if(aUserInputs.sw("type")!=null)
			    {
			    	aCustomer.UW(aUserInputs.sw("type"));
			    }
			    if(aUserInputs.sw("typeid")!=null)
			    {
			    	aCustomer.UU(aUserInputs.sw("typeid"));
                }
                if (aUserInputs.sw("resalenumber") != null)
                {
                    aCustomer.Uy(aUserInputs.sw("resalenumber"));
                }
                if (aUserInputs.sw("salesrep") != null)
                {
                    aCustomer.UP(aUserInputs.sw("salesrep"));
                }
                if (aUserInputs.sw("salesrepid") != null)
                {
                    aCustomer.UT(aUserInputs.sw("salesrepid"));
                }
                if (aUserInputs.sw("parentname") != null)
                {
                    aCustomer.Uo(aUserInputs.sw("parentname"));
                }
                if (aUserInputs.sw("parentid") != null)
                {
                    aCustomer.Uc(aUserInputs.sw("parentid"));
                }
                if (aUserInputs.sw("taxcode") != null)
                {
                    aCustomer.UJ(aUserInputs.sw("taxcode"));
                }
                if (aUserInputs.sw("taxcodeid") != null)
                {
                    aCustomer.Ui(aUserInputs.sw("taxcodeid"));
                }
                if (aUserInputs.sw("taxitem") != null)
                {
                    aCustomer.Ug(aUserInputs.sw("taxitem"));
                }
                if (aUserInputs.sw("taxitemid") != null)
                {
                    aCustomer.Ue(aUserInputs.sw("taxitemid"));
                }
                if (aUserInputs.sw("salestaxcountry") != null)
                {
                    aCustomer.Ul("SalesTaxCountry=" + aUserInputs.sw("salestaxcountry"));
                }
                if (aUserInputs.sw("pricelevel") != null)
                {
                    aCustomer.Ul("PriceLevelName=" + aUserInputs.sw("pricelevel"));
                }
                if (aUserInputs.sw("pricelevelid") != null)
                {
                    aCustomer.Ul("PriceLevelId=" + aUserInputs.sw("pricelevelid"));
                }
                if (aUserInputs.sw("terms") != null)
                {
                    aCustomer.Uq(aUserInputs.sw("terms"));
                }
                if (aUserInputs.sw("termsid") != null)
                {
                    aCustomer.Ur(aUserInputs.sw("termsid"));
                }
                if (aUserInputs.sw("currencyname") != null)
                {
                    aCustomer.Ul("CurrencyName=" + aUserInputs.sw("currencyname"));
                }
                if (aUserInputs.sw("currencyid") != null)
                {
                    aCustomer.Ul("CurrencyId=" + aUserInputs.sw("currencyid"));
			    }
			    // isactive is converted with ylo.e, and the expiry month and year with ylo.S.
			    // These fields are skipped when empty rather than converting an empty string.
			    if(!rqo150v.Hu.Fo(aUserInputs.sw("isactive")))
			    {
				    aCustomer.UX(rqo150v.ylo.e(aUserInputs.sw("isactive")));
                }
                if (aUserInputs.sw("creditcardaddress") != null)
                {
                    aCustomer.f(aUserInputs.sw("creditcardaddress"));
                }
                if (!rqo150v.Hu.Fo(aUserInputs.sw("creditcardexpmonth")))
                {
                    aCustomer.i(rqo150v.ylo.S(aUserInputs.sw("creditcardexpmonth")));
                }
                if (!rqo150v.Hu.Fo(aUserInputs.sw("creditcardexpyear")))
                {
                    aCustomer.J(rqo150v.ylo.S(aUserInputs.sw("creditcardexpyear")));
                }
                if (aUserInputs.sw("creditcardnameoncard") != null)
                {
                    aCustomer.e(aUserInputs.sw("creditcardnameoncard"));
                }
                if (aUserInputs.sw("creditcardnumber") != null)
                {
                    aCustomer.g(aUserInputs.sw("creditcardnumber"));
                }
                if (aUserInputs.sw("creditcardpostalcode") != null)
                {
                    aCustomer.l(aUserInputs.sw("creditcardpostalcode"));
                }
                if (aUserInputs.sw("jobstatus") != null)
                {
                    aCustomer.Ul("JobStatus=" + aUserInputs.sw("jobstatus"));
                }
                if (aUserInputs.sw("jobstartdate") != null)
                {
                    // Job dates are passed through n before being set. The other job fields are
                    // set as given.
                    aCustomer.Ul("JobStartDate=" + n(aUserInputs.sw("jobstartdate")));
                }
                if (aUserInputs.sw("jobprojectedenddate") != null)
                {
                    aCustomer.Ul("JobProjectedEndDate=" + n(aUserInputs.sw("jobprojectedenddate")));
                }
                if (aUserInputs.sw("jobenddate") != null)
                {
                    aCustomer.Ul("JobEndDate=" + n(aUserInputs.sw("jobenddate")));
                }
                if (aUserInputs.sw("jobdescription") != null)
                {
                    aCustomer.Ul("JobDescription=" + aUserInputs.sw("jobdescription"));
                }
                if (aUserInputs.sw("jobtype") != null)
                {
                    aCustomer.Ul("JobType=" + aUserInputs.sw("jobtype"));
                }
                if (aUserInputs.sw("jobtypeid") != null)
                {
                    aCustomer.Ul("JobTypeId=" + aUserInputs.sw("jobtypeid"));
                }
                if (aUserInputs.sw("notes") != null)
                {
                    // Notes can be set directly only while simplifyaggregates is off and the
                    // request version is below 12. The version is read from VV with 8.0 as the
                    // default. In all other cases the request fails and notesaggregate has to be
                    // used.
                    if (!bSimlifyAggregates && rqo150v.Hu.B(aCustomer.VV(),8.0)<12)
                    {
                        aCustomer.UH(aUserInputs.sw("notes"));
                    }
				    else
                    {
                        // This is thrown inside the try, so the caller receives it wrapped in
                        // another Hk by the catch below.
                        throw new rqo150v.Hk("This Notes field may not be updated in QBXMLVersion 12.0 or higher. Please use the NotesAggregate field instead.");
                    }
                }
                if (aUserInputs.sw("preferreddeliverymethod") != null)
                {
                    // Matching ignores case, and the value is sent in the fixed spelling Fax,
                    // Email or None. Any other value is dropped without an error.
                    string lowerCaseDeliv = aUserInputs.sw("preferreddeliverymethod").ToLower();
                    if(lowerCaseDeliv.Equals("fax"))
                    {
                        aCustomer.Ul("PreferredDeliveryMethod=Fax");
                    }
                    else if(lowerCaseDeliv.Equals("email"))
                    {
                        aCustomer.Ul("PreferredDeliveryMethod=Email");
                    }
                    else if(lowerCaseDeliv.Equals("none"))
                    {
                        aCustomer.Ul("PreferredDeliveryMethod=None");
                    }
                }
                if (aUserInputs.sw("preferredpaymentmethodname") != null)
                {
                    aCustomer.Ul("PreferredPaymentMethodName=" + aUserInputs.sw("preferredpaymentmethodname"));
                }
                if (aUserInputs.sw("preferredpaymentmethodid") != null)
                {
                    aCustomer.Ul("PreferredPaymentMethodId=" + aUserInputs.sw("preferredpaymentmethodid"));
			    }
            }
            catch(System.Exception e)
            {
                // Every failure, including the Hk thrown above, reaches the caller wrapped in a
                // new Hk.
                throw new rqo150v.Hk(e);
            }
        }
        
        /// <summary>
        /// Prepare notes aggregates addition or deletion.
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for this customer input.</param>
        /// <param name="aCustomer">The customer input within Intuit QBXML request.</param>
        protected internal void n(rqo150v.lF aUserInputs, rqo150v.yWj aCustomer)
        {
            try
            {
                int noteCount = aUserInputs.sC("note");  
                // This is the number of notes already on the record, or 0 when the count is
                // missing or not a number. Update mode numbers new notes after it.
                int addNotes = rqo150v.Hu.n(aCustomer.Ul("AdditionalNotesCount"),0);
                int addCount = 0;
                for (int i = 0; i < noteCount; i++ )
                {
                    if(this.dM()==rqo150v.Hd.ail) //add
                    {
                        // Add mode numbers notes from 0 with no NoteID. It rewrites the count on
                        // every pass, so the count ends equal to the number of note inputs.
                        aCustomer.Ul("AdditionalNotesCount=" + (i + 1));
                        aCustomer.Ul("AdditionalNotesAggregate[" + i + "]=<Note>" + rqo150v.Hu.Fn(aUserInputs.sq("note", i)) + "</Note>");
                    }
                    else if (this.dM() == rqo150v.Hd.aik)
                    {
                        string behavior = aUserInputs.sq("notebehavior", i);
                        string idAt = aUserInputs.sq("noteid", i);
                        // In update mode a note is treated as ADD, whatever its notebehavior says,
                        // when its noteid is missing, not a number, negative, or not below the
                        // existing count. With 3 existing notes the only valid ids are 0 to 2.
                        if(rqo150v.Hu.n(idAt,-1)<0 ||  rqo150v.Hu.n(idAt, -1) > (addNotes-1))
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
                            aCustomer.Ul("AdditionalNotesCount=" + (aggregateAddId + 1));
                            aCustomer.Ul("AdditionalNotesAggregate[" + aggregateAddId + "]=<NoteID>" + aggregateAddId + "</NoteID><Note>" + rqo150v.Hu.Fn(aUserInputs.sq("note", i)) + "</Note>");
                        }
                        else if (behavior == "UPDATE")
                        {
                            // UPDATE replaces the aggregate at the given noteid, which the range
                            // check above has already kept within the existing notes.
                            aCustomer.Ul("AdditionalNotesAggregate[" + idAt + "]=<NoteID>" + idAt + "</NoteID><Note>" + rqo150v.Hu.Fn(aUserInputs.sq("note", i)) + "</Note>");
                        }
                    }
                }
            }
            catch(System.Exception e)
            {
                throw new rqo150v.Hk(e);
            }
        }

        /// <summary>
        /// Prepare Shiptos.
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for this customer input.</param>
        /// <param name="aCustomer">The customer input within Intuit QBXML request.</param>
        protected internal void g(rqo150v.lF aUserInputs, rqo150v.yWj aCustomer)
        {
            try
            {
                string updateNames = "";
                if (this.dM() == rqo150v.Hd.ail)
                {
                    // Add mode takes the ship-to count from the shiptoname inputs. Each line is
                    // built by i, so a line with every column blank yields an empty aggregate.
                    int shipToCount = aUserInputs.sC("shiptoname");
                    aCustomer.Ul("ShipToAddressCount=" + shipToCount);
                    for (int i = 0; i < shipToCount; i++)
                    {
                        string shipToAgg = this.i(aUserInputs, i);
                        aCustomer.Ul("ShipToAddressAggregate[" + i + "]=" + shipToAgg);
                    }
                }
                else if(this.dM()==rqo150v.Hd.aik)
                {
                    // An update starts from the ship-to aggregates already on the record. They are
                    // loaded into a list that the behaviors below edit in input order.
                    int arrLen = rqo150v.Hu.FQ(aCustomer.Ul("ShipToAddressCount"));
                    rqo150v.ju shipToAggs = new rqo150v.ju();
                    for (int i = 0; i < arrLen; i++)
                    {
                        rqo150v.yAo newAgg = new rqo150v.yAo();
                        newAgg.a(aCustomer.Ul("ShipToAddressAggregate[" + i + "]"));
                        shipToAggs.Add(newAgg);
                    }
                    // The number of shiptobehavior entries drives the loop. shiptoname,
                    // shiptoaddr1 and the other ship-to inputs are read at the same index.
                    int shipToCount = aUserInputs.sC("shiptobehavior");
                    // With no shiptobehavior inputs, an update applies the single-value shipping
                    // fields to the first existing ship-to only. Empty inputs keep the stored
                    // values, and nothing happens when the customer has no ship-to yet.
                    if (shipToCount == 0 && arrLen>0)
                    {
                        //Customer is currently hard coded to update the first aggregate when there is no behavior.
                        rqo150v.yAo newAgg = (rqo150v.yAo) shipToAggs.U(0);
                        if (!rqo150v.Hu.Fo(aUserInputs.sw("shippingline1"))) { newAgg.D(aUserInputs.sw("shippingline1")); }
                        if (!rqo150v.Hu.Fo(aUserInputs.sw("shippingline2"))) { newAgg.S(aUserInputs.sw("shippingline2")); }
                        if (!rqo150v.Hu.Fo(aUserInputs.sw("shippingline3"))) { newAgg.Y(aUserInputs.sw("shippingline3")); }
                        if (!rqo150v.Hu.Fo(aUserInputs.sw("shippingline4"))) { newAgg.i(aUserInputs.sw("shippingline4")); }
                        if (!rqo150v.Hu.Fo(aUserInputs.sw("shippingline5"))) { newAgg.Q(aUserInputs.sw("shippingline5")); }
                        if (!rqo150v.Hu.Fo(aUserInputs.sw("shippingcity"))) { newAgg.f(aUserInputs.sw("shippingcity")); }
                        if (!rqo150v.Hu.Fo(aUserInputs.sw("shippingstate"))) { newAgg.h(aUserInputs.sw("shippingstate")); }
                        if (!rqo150v.Hu.Fo(aUserInputs.sw("shippingpostalcode"))) { newAgg.t(aUserInputs.sw("shippingpostalcode")); }
                        if (!rqo150v.Hu.Fo(aUserInputs.sw("shippingcountry"))) { newAgg.U(aUserInputs.sw("shippingcountry")); }
                        if (!rqo150v.Hu.Fo(aUserInputs.sw("shippingnote"))) { newAgg.O(aUserInputs.sw("shippingnote")); }
                        // This is written straight back to slot 0. The final loop below writes the
                        // list again over the same slots.
                        aCustomer.Ul("ShipToAddressAggregate[0]=" + newAgg.W());
                    }
                    for (int i = 0; i < shipToCount; i++)
                    {
                        string shiptobehavior = aUserInputs.sq("shiptobehavior", i);
                        // Behaviors are matched exactly and case-sensitively. Anything other than
                        // DELETE, UPDATE or ADD is skipped.
                        if (shiptobehavior.Equals("DELETE"))
                        {
                            string userNameDelete = aUserInputs.sq("shiptoname", i);
                            for (int j = 0; j < shipToAggs.S(); j++)
                            {
                                rqo150v.yAo aggVal = (rqo150v.yAo)shipToAggs.h(j);
                                string aggS = aggVal.W();
                                // Only the first ship-to whose Name equals the input is removed. A
                                // name with no match removes nothing.
                                if(userNameDelete.Equals(this.GetTagValue(aggS,"Name")))
                                {
                                    shipToAggs.R(j);
                                    break;
                                }
                            }                          
                        }
                        else if (shiptobehavior.Equals("UPDATE"))
                        {
                            string userName = aUserInputs.sq("shiptoname", i);
                            bool foundIt = false;
                            //Update and replace a shipto aggregate if it is found in QuickBooks customer record.
                            for (int j = 0; j < shipToAggs.S(); j++)
                            {
                                rqo150v.yAo aggVal = (rqo150v.yAo)shipToAggs.h(j);
                                string aggS = aggVal.W();
                                // Matching is by exact, case-sensitive Name. Only non-empty inputs
                                // overwrite the stored parts, so a blank column keeps the current
                                // value.
                                if(userName.Equals(this.GetTagValue(aggS,"Name")))
                                {
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptoaddr1", i))) { aggVal.D(aUserInputs.sq("shiptoaddr1", i)); }
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptoaddr2", i))) { aggVal.S(aUserInputs.sq("shiptoaddr2", i)); }
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptoaddr3", i))) { aggVal.Y(aUserInputs.sq("shiptoaddr3", i)); }
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptoaddr4", i))) { aggVal.i(aUserInputs.sq("shiptoaddr4", i)); }
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptoaddr5", i))) { aggVal.Q(aUserInputs.sq("shiptoaddr5", i)); }
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptocity", i))) { aggVal.f(aUserInputs.sq("shiptocity", i)); }
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptostate", i))) { aggVal.h(aUserInputs.sq("shiptostate", i)); }
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptocountry", i))) { aggVal.U(aUserInputs.sq("shiptocountry", i)); }
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptopostalcode", i))) { aggVal.t(aUserInputs.sq("shiptopostalcode", i)); }
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptonote", i))) { aggVal.O(aUserInputs.sq("shiptonote", i)); }
                                    // DefaultShipTo is set through the "Name=value" form rather
                                    // than a dedicated setter, using the raw input text.
                                    if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptodefaultshipto", i))) { aggVal.c("DefaultShipTo=" + aUserInputs.sq("shiptodefaultshipto", i)); }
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
                                rqo150v.yAo newAgg = new rqo150v.yAo();
                                newAgg.a(this.i(aUserInputs, i));
                                shipToAggs.Add(newAgg);
                            }
                        }
                        else if (shiptobehavior.Equals("ADD"))
                        {
                            rqo150v.yAo newAgg = new rqo150v.yAo();
                            newAgg.a(this.i(aUserInputs, i));
                            updateNames += aUserInputs.sq("shiptoname", i) + ",";
                            shipToAggs.Add(newAgg);
                        }
                    }
                    //Remove shipto aggs that are not in the request
                    if(this.dM()==rqo150v.Hd.aik)
                    {
                        if (aUserInputs.sw("deleteabsentlines")!=null)
                        {
                            // The option is lowercased and searched as a substring, so it may list
                            // several tokens. Only customershippingaddresses affects ship-tos
                            // here.
                            string deleteabsentlines = aUserInputs.sw("deleteabsentlines").ToLower();
                            if (deleteabsentlines.Contains("customershippingaddresses"))
                            {
                                for (int i = 0; i < shipToAggs.S(); i++)
                                {
                                    rqo150v.yAo currentAggregate = (rqo150v.yAo)shipToAggs.h(i);
                                    string name = currentAggregate.c("Name");
                                    if (("," + updateNames).IndexOf("," + name + ",") == -1)
                                    {
                                        for (int j = 0; j < int.Parse(aCustomer.Ul("ShipToAddressCount")); j++)
                                        {
                                            string aggS=aCustomer.Ul("ShipToAddressAggregate[" + j + "]");
                                            if(name.Equals(this.GetTagValue(aggS,"Name")))
                                            {
                                                // A ship-to of the record that the request does not
                                                // name is taken out of the list written back below.
                                                shipToAggs.R(i--);
                                                break;
                                            }
                                        }
                                    }                                    
                                }
                            }
                        }
                    }
                    //Put Aggregates back into Input message for QB  
                    aCustomer.Ul("ShipToAddressCount=" + shipToAggs.S());
                    // ShipToAddressCount was just reset to the list size, and the list is written
                    // from slot 0. Removed entries therefore leave no gaps, and the slot order
                    // follows the list.
                    for (int i = 0; i < shipToAggs.S();i++)
                    {
                        rqo150v.yAo currAgg = (rqo150v.yAo)shipToAggs.h(i);
                        aCustomer.Ul("ShipToAddressAggregate[" + i + "]=" + currAgg.W());
                    }
                }
            }
            catch(System.Exception e)
            {
                throw new rqo150v.Hk(e);
            }
        }

        /// <summary>
        /// Helper method prepares Shipto Aggregates.
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for this customer input.</param>
        /// <param name="i">The current index of the iteration.</param>
        protected internal string i(rqo150v.lF aUserInputs, int i)
        {
            string result = "";
            // Each part is written only when its input is not empty, and always in this fixed tag
            // order. qbXML checks element order against its schema, so any new tag must keep its
            // place. Values pass through Hu.Fn before being wrapped.
            if(!rqo150v.Hu.Fo(aUserInputs.sq("shiptoname",i))) { result += "<Name>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptoname", i)) + "</Name>"; }
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptoaddr1",i))) { result += "<Addr1>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptoaddr1", i)) + "</Addr1>"; }
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptoaddr2",i))) { result += "<Addr2>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptoaddr2", i)) + "</Addr2>"; }
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptoaddr3", i))) { result += "<Addr3>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptoaddr3", i)) + "</Addr3>"; }
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptoaddr4", i))) { result += "<Addr4>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptoaddr4", i)) + "</Addr4>"; }
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptoaddr5", i))) { result += "<Addr5>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptoaddr5", i)) + "</Addr5>"; }
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptocity", i))) { result += "<City>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptocity", i)) + "</City>";}
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptostate", i))) { result += "<State>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptostate", i)) + "</State>";}
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptopostalcode", i))) { result += "<PostalCode>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptopostalcode", i)) + "</PostalCode>";}
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptocountry", i))) { result += "<Country>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptocountry", i)) + "</Country>";}
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptonote", i))) { result += "<Note>" + rqo150v.Hu.Fn(aUserInputs.sq("shiptonote", i)) + "</Note>";}
            if (!rqo150v.Hu.Fo(aUserInputs.sq("shiptodefaultshipto", i)))
            {
                // The input is read with Hu.h using false as the fallback, and it is always
                // written as the literal true or false.
                if (rqo150v.Hu.h(aUserInputs.sq("shiptodefaultshipto", i), false))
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
        protected internal void O(rqo150v.lF aUserInputs, rqo150v.yWj aCustomer)
        {
            int cfCount = aUserInputs.sC("customfield_name");
            bool foundOne = false;
            if(cfCount>0)
            {
                // When any custom field name is given, US is called with the record's id (Vd,
                // which is output as id) before the values are set. It is called again afterwards
                // if at least one value was set.
                aCustomer.US(aCustomer.Vd());
            }
            //Add all datafields that were filled by the user.
            for(int i=0;i<cfCount;i++)
            {
                string cfName = aUserInputs.sq("customfield_name", i);
                // Blank names are skipped. Names and values are paired by index.
                if (!rqo150v.Hu.Fo(cfName))
                {
                    string cfValue = aUserInputs.sq("customfield_value", i);
                    // A missing value is still set, as an empty string, rather than being skipped.
                    cfValue = cfValue == null ? "" : cfValue;
                    aCustomer.Y(cfName, cfValue);
                    foundOne = true;
                }
            }
            if(foundOne)
            {
                aCustomer.US(aCustomer.Vd());
            }
        }


        /// <summary>
        /// Parse the Customer response.
        /// </summary>
        /// <param name="aRow">The current customer element.</param>
        /// <param name="aCustomer">The customer retrieved from QuickBooks.</param>
        protected internal void J(rqo150v.lF aRow, rqo150v.yWj aCustomer)
        {
             // Used when there is no following row, so an empty string is passed as the rows@next
             // value.
             this.g(aRow,aCustomer,"");
        }

        /// <summary>
        /// Parse the Customer response.
        /// </summary>
        /// <param name="aRow">The current customer element.</param>
        /// <param name="aCustomer">The customer retrieved from QuickBooks.</param>
        protected internal void g(rqo150v.lF aRow, rqo150v.yWj aCustomer, string aLastRow)
        {
            try
            {
                // The response is logged before any row is built.
                this.rb(aRow, aCustomer);
                string outD = aRow.sw("outputitem");
                //If only Shipto Return shiptos in a pipeline
                if (!rqo150v.Hu.Fo(outD) && outD.Equals("shipto"))
                {
                    this.OutputShipTos(aRow, aCustomer, true, aLastRow);
                }
                //If only Note return note in a pipeline
                else if (!rqo150v.Hu.Fo(outD) && outD.Equals("note"))
                {
                   this.OutputNotes(aRow, aCustomer, true, aLastRow);
                }
                else
                {
                    // rw must run before OutputNotes, because OutputNotes may overwrite the notes
                    // column with the joined notes.
                    this.rw(aRow, aCustomer);
                    //No output condition is specified output all.
                    this.OutputShipTos(aRow, aCustomer, false, aLastRow);
                    this.OutputNotes(aRow, aCustomer, false, aLastRow);
                    // The full-record path emits exactly one row. Its ship-to and note columns
                    // hold what the two calls above wrote.
                    aRow.su("rows@next", aLastRow);
                    aRow.dx();
                }
            }
            catch(System.Exception e)
            {
                throw new rqo150v.Hk(e);
            }
        }

        /// <summary>
        /// Shipping address outputs assigner.
        /// </summary>
        /// <param name="aRow">The current customer element.</param>
        /// <param name="aCustomer">The customer retrieved from QuickBooks.</param>
        /// <param name="outputOnly">Flag to signal Shipping address outputs only.</param>
        private void OutputShipTos(rqo150v.lF aRow, rqo150v.yWj aCustomer, bool outputOnly, string aLastRow)
        {
            //output the Shipping addresses as pipeline delimited.
            int addrCount = rqo150v.Hu.FQ(aCustomer.Ul("ShipToAddressCount"));
            for (int i = 0; i < addrCount; i++)
            {
                string shipToAgg = aCustomer.Ul("ShipToAddressAggregate[" + i + "]");
                aRow.su("shiptoname#",this.GetTagValue(shipToAgg,"Name"));
                aRow.su("shiptoaddr1#", this.GetTagValue(shipToAgg, "Addr1"));
                aRow.su("shiptoaddr2#", this.GetTagValue(shipToAgg, "Addr2"));
                aRow.su("shiptoaddr3#", this.GetTagValue(shipToAgg, "Addr3"));
                aRow.su("shiptoaddr4#", this.GetTagValue(shipToAgg, "Addr4"));
                aRow.su("shiptoaddr5#", this.GetTagValue(shipToAgg, "Addr5"));
                aRow.su("shiptocity#", this.GetTagValue(shipToAgg, "City"));
                aRow.su("shiptostate#", this.GetTagValue(shipToAgg, "State"));
                aRow.su("shiptopostalcode#", this.GetTagValue(shipToAgg, "PostalCode"));
                aRow.su("shiptocountry#", this.GetTagValue(shipToAgg, "Country"));
                aRow.su("shiptonote#", this.GetTagValue(shipToAgg, "Note"));
                aRow.su("shiptodefaultshipto#", this.GetTagValue(shipToAgg, "DefaultShipTo"));
                //If only Shiptos are being output.
                if(outputOnly)
                {
                    // In output-only mode each ship-to row also carries all customer fields from
                    // rw.
                    this.rw(aRow, aCustomer);
                    aRow.su("rows@next", aLastRow);
                    aRow.dx();
                }
            }
        }

        /// <summary>
        /// Note Address aggregates.
        /// </summary>
        /// <param name="aRow">The current customer element.</param>
        /// <param name="aCustomer">The customer retrieved from QuickBooks.</param>
        /// <param name="outputOnly">Flag to signal Note aggregates outputs only.</param>
        private void OutputNotes(rqo150v.lF aRow, rqo150v.yWj aCustomer, bool outputOnly, string aLastRow)
        {
            //output the notes as a concatenated string
            bool simpAggs = false;
            if (!rqo150v.Hu.Fo(aRow.sw("simplifyaggregates")))
            {
                simpAggs = rqo150v.Hu.h(aRow.sw("simplifyaggregates"), false);
            }
            double qbVer = rqo150v.Hu.B(aCustomer.VV(), 8);
            rqo150v.RD sb2 = new rqo150v.RD();
            int addNotes = rqo150v.Hu.FQ(aCustomer.Ul("AdditionalNotesCount"));
            for (int i = 0; i < addNotes; i++)
            {
                string addNoteAgg = aCustomer.Ul("AdditionalNotesAggregate[" + i + "]");
                string d = this.GetTagValue(addNoteAgg, "Date");
                string nd = this.GetTagValue(addNoteAgg, "Note");
                // Notes are joined only in the full-record path with simplifyaggregates on.
                // Entries are separated by a blank line, so notes "A" dated D1 and "B" dated D2
                // give "D1: A\r\n\r\nD2: B".
                if (simpAggs && !outputOnly)
                {
                    if (sb2.O() > 0)
                    {
                        sb2.du("\r\n\r\n");
                    }
                    sb2.du(d + ": " + nd);
                }
                //Individual aggregate outputs.
                aRow.su("noteid#",this.GetTagValue(addNoteAgg,"NoteID"));
                aRow.su("date#",d);
                aRow.su("note#",nd);
                if (outputOnly)
                {
                    this.rw(aRow, aCustomer);
                    aRow.su("rows@next", aLastRow);
                    aRow.dx();
                }
            }
            //Simplified and not output only return concatenated string of notes.
            if (simpAggs && !outputOnly && qbVer >= 12)
            {
                // The joined text replaces the notes column only for version 12 or higher (from
                // VV, default 8). Below that, the value rw set from bc stays.
                aRow.su("notes", sb2.ToString());
            }
        }

        /// <summary>
        /// Helper method that extracts data from aggregates.
        /// </summary>
        /// <param name="aSrc">The source string to search in.</param>
        /// <param name="aTargStr">The target tag to search for.</param>
        private string GetTagValue(string aSrc, string aTargStr)
        {
            string result = "";
            // Start is the index just past the opening tag and end is the index of the closing
            // tag. For "<Name>Home</Name>" and "Name" these are 6 and 10. A missing opening tag
            // gives -1 plus the tag length and a missing closing tag gives -1, so the check below
            // leaves the result empty. The angle brackets are part of the search, so "Note" never
            // matches inside "<NoteID>" and "Name" never matches "<FullName>". Only the first
            // occurrence is read.
            int lastIXST = aSrc.IndexOf("<" + aTargStr + ">") + ("<" + aTargStr + ">").Length;
            int lastIXEnd = aSrc.IndexOf("</" + aTargStr + ">");
            if (lastIXEnd>lastIXST)
            {
                result = rqo150v.jz.i(aSrc, lastIXST, lastIXEnd);
            }
            result = rqo150v.Hu.FT(result);
            return result;
        }

        /// <summary>
        /// A helper method that walks through the response and extracts customer fields.
        /// </summary>
        /// <param name="aRow">The current customer element.</param>
        /// <param name="aCustomer">The customer retrieved from QuickBooks.</param>
        protected internal void rw(rqo150v.lF aRow, rqo150v.yWj aCustomer)
        {
            // The response is logged again every time rw runs. With a log file, it therefore
            // appears once more for each row built.
            this.rb(aRow,aCustomer);
            aRow.su("accountnumber", aCustomer.Q());
            aRow.su("id", aCustomer.Vd());
            aRow.su("name", aCustomer.bJ());
            aRow.su("fullname", aCustomer.Ul("FullName"));
            aRow.su("firstname", aCustomer.Ul("FirstName"));
            aRow.su("middleinitial", aCustomer.Ul("MiddleInitial"));
            aRow.su("lastname", aCustomer.Ul("LastName"));
            aRow.su("salutation", aCustomer.Ul("Salutation"));
            aRow.su("company", aCustomer.i());
            aRow.su("contact", aCustomer.Y());
            aRow.su("alternatecontact", aCustomer.V());
            aRow.su("printas", aCustomer.Ul("PrintAs"));
            aRow.su("phone", aCustomer.bZ());
            aRow.su("fax", aCustomer.bY());
            aRow.su("alternatephone", aCustomer.J());
            aRow.su("email", aCustomer.bi());
            aRow.su("cc",aCustomer.Ul("Cc"));
            aRow.su("classid",aCustomer.Ul("ClassId"));
            aRow.su("classname", aCustomer.Ul("ClassName"));
            aRow.su("notes", aCustomer.bc());
            aRow.su("preferreddeliverymethod", aCustomer.Ul("PreferredDeliveryMethod"));
            // A null balance or customerbalance becomes an empty string. timecreated and
            // timemodified below are set only when they are not empty.
            aRow.su("balance", aCustomer.g()??"");
            aRow.su("customerbalance", aCustomer.Ul("NonInclusiveBalance")??"");
            aRow.su("preferredpaymentmethodname",aCustomer.Ul("PreferredPaymentMethodName"));
            aRow.su("preferredpaymentmethodid",aCustomer.Ul("PreferredPaymentMethodId"));
            p(aRow,"billing",aCustomer.X());
            p(aRow, "shipping", aCustomer.VP());
            aRow.su("sublevel", aCustomer.Ul("Sublevel"));
            aRow.su("editsequence",aCustomer.Ul("EditSequence"));
            if(!rqo150v.Hu.Fo(aCustomer.Ul("TimeCreated")))
            {
                aRow.su("timecreated",aCustomer.Ul("TimeCreated"));
            }
            if (!rqo150v.Hu.Fo(aCustomer.Ul("TimeModified")))
            {
                aRow.su("timemodified", aCustomer.Ul("TimeModified"));
            }
            aRow.su("creditlimit", aCustomer.bV());
            aRow.su("type", aCustomer.bX());
            aRow.su("typeid", aCustomer.bg());
            aRow.su("resalenumber", aCustomer.VJ());
            aRow.su("salesrep", aCustomer.VX());
            aRow.su("salesrepid",aCustomer.Vg());
            aRow.su("parentname", aCustomer.bf());
            aRow.su("parentid",aCustomer.bn());
            aRow.su("taxcode", aCustomer.Vi());
            aRow.su("taxcodeid", aCustomer.VE());
            aRow.su("taxitem", aCustomer.VY());
            aRow.su("taxitemid", aCustomer.VL());
            aRow.su("salestaxcountry", aCustomer.Ul("SalesTaxCountry"));
            aRow.su("pricelevel",aCustomer.Ul("PriceLevelName"));
            aRow.su("pricelevelid", aCustomer.Ul("PriceLevelId"));
            aRow.su("terms", aCustomer.Vu());
            aRow.su("termsid", aCustomer.VM());
            aRow.su("currencyname",aCustomer.Ul("CurrencyName"));
            aRow.su("currencyid",aCustomer.Ul("CurrencyId"));
            aRow.su("isactive",rqo150v.Hu.FX(aCustomer.bW()));
            aRow.su("creditcardaddress",aCustomer.W());
            // Concatenating with "" turns the value into a string, and turns a null into an empty
            // string.
            aRow.su("creditcardexpmonth","" + aCustomer.c());
            aRow.su("creditcardexpyear", "" + aCustomer.n());
            aRow.su("creditcardnameoncard", aCustomer.f());
            aRow.su("creditcardnumber", aCustomer.Z());
            aRow.su("creditcardpostalcode", aCustomer.bQ());
            string includeJobs = aRow.sw("includejobs");
            // Job columns are filled only when includejobs is given and ylo.e reads it as true.
            // Otherwise they are not set on the row.
            if (!rqo150v.Hu.Fo(includeJobs) && rqo150v.ylo.e(includeJobs)) //Only if includejobs is selected
            {
                aRow.su("jobstatus", aCustomer.Ul("JobStatus"));
                if (!rqo150v.Hu.Fo(aCustomer.Ul("JobStartDate")))
                {
                    aRow.su("jobstartdate", aCustomer.Ul("JobStartDate"));
                }
                if (!rqo150v.Hu.Fo(aCustomer.Ul("JobProjectedEndDate")))
                {
                    aRow.su("jobprojectedenddate", aCustomer.Ul("JobProjectedEndDate"));
                }
                if (!rqo150v.Hu.Fo(aCustomer.Ul("JobEndDate")))
                {
                    aRow.su("jobenddate", aCustomer.Ul("JobEndDate"));
                }
                aRow.su("jobdescription", aCustomer.Ul("JobDescription"));
                aRow.su("jobtype", aCustomer.Ul("JobTypeName"));
                aRow.su("jobtypeid", aCustomer.Ul("JobTypeId"));
            }
            // Vb is the same response text that rb writes to the log.
            f(aRow, aCustomer.Vb());
        }

        /// <summary>
        /// Log the input message for Customer 
        /// </summary>
        /// <param name="aUserInputs">The user parameters setting for the customer input.</param>
        /// <param name="aCustomer">The customer input.</param>
        protected internal void rr(rqo150v.lF aUserInputs, rqo150v.yWj aCustomer)
        {
            string logFile = aUserInputs.sw("logfile");
            if(!rqo150v.Hu.Fo(logFile))
            {
                string logText = "";
                if (this.dM() == rqo150v.Hd.aik)
                {
                    logText += "Update request:\r\n" + aCustomer.VQ() + "\r\n";
                }
                else if(this.dM() ==rqo150v.Hd.ail)
                {
                    logText += "Add request:\r\n" + aCustomer.VQ() + "\r\n";
                }else
                {
                    logText += rqo150v.Hu.Qn(this) + " request sent\r\n";
                }
                // Logging happens only when logfile is set. Add and update requests log the
                // request text from VQ, and any other mode logs only the class name from Qn.
                rqo150v.iA.p(logFile).c(2, "\r\n" + logText);
            }
        }

        /// <summary>
        /// Log the response message for Customer.
        /// </summary>
        /// <param name="aUserInputs">The user parameter settings for the customer input.</param>
        /// <param name="aCustomer">The Customer response</param>
        protected internal void rb(rqo150v.lF aUserInputs, rqo150v.yWj aCustomer)
        {
            string logFile = aUserInputs.sw("logfile");
            if (!rqo150v.Hu.Fo(logFile))
            {
                rqo150v.iA.p(logFile).c(2, "\r\nResponse:\r\n" + aCustomer.Vb());
            }
        }

        static FDn()
        {
            // Built once per process. The shared Fyi parts and the billing and shipping address
            // outputs are appended after the customer fields.
            rqo150v.FDn.S = "<output name=accountnumber                 desc='The account number of the customer.'/><output name=id                          desc='The unique identifier for this customer.'/><output name=name                        desc='The name of the customer.'/><output name=fullname                    desc='The full name of the customer, including parents in the form Parent:Customer.'/><output name=firstname                   desc='The first name of the customer.'/><output name=middleinitial               desc='The middle initial of the customer.'/><output name=salutation                  desc='A salutation, such as Mr., Mrs., etc.'/><output name=lastname                    desc='The last name of the customer.'/><output name=company                     desc='The name of the company for the customer.'/><output name=contact                     desc='The name of the main contact person for the customer.'/><output name=alternatecontact            desc='The name of an alternate contact person for the customer.'/><output name=printas                     desc='The name print on check. This field only works for QuickBooks Online.'/><output name=phone                       desc='The main telephone number for the customer.'/><output name=fax                         desc='The Fax number for the customer.'/><output name=alternatephone              desc='The alternate telephone number for the customer.'/><output name=email                       desc='The email address for communicating with the customer.'/><output name=cc                          desc='A cc email associated with the customer.'/><output name=classid                     desc='A reference to the class of a customer.'/><output name=classref                    desc='A reference to the class of a customer.'/><output name=notes                       desc='Notes on this customer.'/><output name=notesaggregate              desc='AdditionalNotesAggregate for this customer.'/><output name=preferreddeliverymethod     desc='The preferred delivery method of the customer.'/><output name=sublevel                    desc='The number of ancestors this Customer has.'/><output name=editsequence                desc='An identifier for this copy of the object, used for versioning.'/><output name=balance                     desc='The balance owned by this customer including sub-customers.'/><output name=customerbalance             desc='The balance of the Customer, not including sub-customers.'/><output name=parentname                  desc='This is a reference to a parent Customer.'/><output name=parentid                    desc='This is a reference to a parent Customer.'/><output name=preferredpaymentmethodname  desc='This is a reference to the preferred payment method for the Customer.'/><output name=preferredpaymentmethodid    desc='This is a reference to the preferred payment method for the Customer.'/><output name=resalenumber                desc='The resale number of the Customer, if he/she has one.'/><output name=salesrep                    desc='A reference to a sales rep for the Customer.'/><output name=salesrepid                  desc='A reference to a sales rep for the Customer.'/><output name=isactive                    desc='Whether or not entity is active.'/><output name=currencyname                desc='The name of the type of currency being used.'/><output name=currencyid                  desc='The unique id of the type of currency being used.'/><output name=terms                       desc='A reference to terms of payment for this Customer. A typical example might be \"2% 10 Net 60\", i.e.'/><output name=termsid                     desc='A reference to terms of payment for this Customer.'/><output name=taxcode                     desc='This is a reference to a sales tax code predefined within QuickBooks.'/><output name=taxcodeid                   desc='This is a reference to a sales tax code predefined within QuickBooks.'/><output name=taxitem                     desc='A sales tax item refers to a single sales tax that is collected at a specified rate and paid to a single agency.'/><output name=taxitemid                   desc='A sales tax item refers to a single sales tax that is collected at a specified rate and paid to a single agency.'/><output name=salestaxcountry             desc='Identifies the country collecting applicable sales taxes. Only available in international editons of QuickBooks.'/><output name=pricelevel                  desc='Reference to a price level for the customer.'/><output name=pricelevelid                desc='Reference to a price level for the customer.'/><output name=creditlimit                 desc='The credit limit for this customer.'/><output name=type                        desc='CustomerType refers to a predefined customer type within QuickBooks.'/><output name=typeid                      desc='CustomerType refers to a predefined customer type within QuickBooks.'/><output name=timecreated                 desc='The time the customer was created.'/><output name=timemodified                desc='The time the customer was modified.'/>" + rqo150v.Fyi.D + rqo150v.Fyi.v + rqo150v.Fyi.l("billing", "Customer", "billing ") + rqo150v.Fyi.l("shipping", "Customer", "shipping ") + rqo150v.Fyi.bhr;
        }
    }
}
