//{{AFX_GENERATED_IMPORTS_BEGIN
using System;
using System.Threading;//AFX_GENERATED_IMPORTS
using System.Windows;
using System.Transactions;
using System.Management;
using System.Resources;
using System.Web.Mail;
//}}AFX_GENERATED_IMPORTS_END

namespace rqo150v
{
    internal class FuC : rqo150v.Fyi
	{
		protected internal virtual string U()
		{
			// These input descriptions are shared by add operations built on this class; the names
			// match the keys read back in S.
			string k = "<input name=referencenumber             desc='The transaction reference number.'/>"+
				"<input name=customername                desc='The name of the customer on the statement charge.'/>"+
				"<input name=customerid                  desc='The id of the customer on the statement charge.'/>"+
				"<input name=date                        desc='The date of the transaction.'/>"+
				"<input name=itemname                    desc='The item name.'/>"+
				"<input name=itemid                      desc='The item identifier.'/>"+
				"<input name=quantity                    desc='Quantity in stock for this inventory item.'/>"+
				"<input name=unitofmeasure               desc='Unit of measure describing the Quantity.'/>"+
				"<input name=rate                        desc='The unit rate charged for this item.'/>"+
				"<input name=amount                      desc='Total amount for this item.'/>"+
				"<input name=description                 desc='A textual description for the statement charge.'/>"+
				"<input name=accountsreceivable          desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/>"+
				"<input name=accountsreceivableid        desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/>"+
				"<input name=class                       desc='A reference to the class of transaction.'/>"+
				"<input name=classid                     desc='A reference to the class of transaction.'/>"+
				"<input name=billeddate                  desc='Date when the customer was billed.'/>"+
				"<input name=duedate                     desc='Date when the payment is due.'/>";
			return k;
		}
        //
        protected internal void S(rqo150v.lF item, rqo150v.ynS yn)
		{	
            try
			{
				// Only inputs that are present are copied, so an absent value leaves the request
				// field unset rather than blank.
				if (item.sw("referencenumber") != null)
                {
					yn.Hn(item.sw("referencenumber"));
                }
                if (item.sw("customername") != null)
                {
					yn.g(item.sw("customername"));
                }
                if (item.sw("customerid") != null)
                {
					yn.n(item.sw("customerid"));
                }
                if (item.sw("date") != null)
				{
					yn.Hg(item.sw("date"));
                }
                if (item.sw("itemname") != null)
                {
					yn.Hf(item.sw("itemname"));
                }
                if (item.sw("itemid") != null)
                {
					yn.Z(item.sw("itemid"));
                }
                if (item.sw("quantity") != null)
                {
					yn.HS(item.sw("quantity"));
				}
				// This repeats the customerid step above and sets the same value a second time.
				if (item.sw("customerid") != null)
				{
					yn.n(item.sw("customerid"));
                }
                if (item.sw("unitofmeasure") != null)
                {
					// Unit of measure goes through the generic setter as a Name=Value pair; Q
					// reads it back by the bare name.
					yn.HR("UnitOfMeasure="+item.sw("unitofmeasure"));
				}
                if (item.sw("rate") != null)
                {
					yn.HO(item.sw("rate"));
                }
                // The amount is padded to two decimals: "12" becomes "12.00", "12." becomes
                // "12.00" and "12.5" becomes "12.50", with the later of '.' or ',' taken as the
                // separator. Three or more digits after the separator are left untouched.
                if (item.sw("amount") != null)
                {
                    // Get string.
                    string amt = item.sw("amount");

                    // Get index of last decimal char.
                    int index = amt.LastIndexOf(".");

                    // Use the last comma instead if it comes after the last period.
                    if(amt.LastIndexOf(",") > index)
                        index = amt.LastIndexOf(",");

                    // Format two-decimal string.
                    if(index == -1)
                        amt = amt + ".00";
                    else if(index == amt.Length-1)
                        amt = amt + "00";
                    else if(index == amt.Length-2)
                        amt = amt + "0";

					yn.f(amt);
                }
                if (item.sw("description") != null)
                {
					yn.R(item.sw("description"));
                }
                if (item.sw("accountsreceivable") != null)
                {
					yn.i(item.sw("accountsreceivable"));
                }
                if (item.sw("accountsreceivableid") != null)
                {
					yn.Q(item.sw("accountsreceivableid"));
                }
                if (item.sw("class") != null)
                {
					yn.O(item.sw("class"));
                }
                if (item.sw("classid") != null)
                {
					yn.S(item.sw("classid"));
                }
                if (item.sw("billeddate") != null)
                {
					yn.D(item.sw("billeddate"));
                }
                if (item.sw("duedate") != null)
                {
					yn.W(item.sw("duedate"));
                }
            }
			catch(Exception e)
			{
				throw new Hk(e);
			}    
		}
		//
		protected internal void i(rqo150v.lF item, rqo150v.ynS yn)
		{
			// process the CustomField_* inputs
			int subCountCustomFields = item.sC("customfield_name");

			bool custom = false;

			if (subCountCustomFields > 0)
			{
				// The record id is pushed into the request before custom fields are added and
				// again afterwards, but only if at least one field had a name.
				yn.HW(yn.CS()); 
			}

			for (int i=0; i<subCountCustomFields; i++)
			{
				// name of the custom field
				string s1 = item.sq("customfield_name", i);
				// Rows with an empty name are skipped; a missing value is sent as an empty string.
				if (Hu.Fo(s1) == false)
				{
					// value of the custom field
					string s2 = item.sq("customfield_value", i);
					if (s2==null) s2="";

					// add the name-value pair
					yn.i(s1, s2);
					custom = true;
				}
			}

			if (custom == true)
			{
				yn.HW(yn.CS()); 
			}
		}
        //
        protected internal void e(rqo150v.lF item, rqo150v.ynS yn)
		{
			S(item, yn, "");
		}
		protected internal void S(rqo150v.lF item, rqo150v.ynS yn, string next)
		{
			try
			{
				string s = item.sw("outputitem");

				Q(item, yn);
				// The caller's next-page marker is copied onto the output row before it is
				// emitted.
				item.su("rows@next", next);
				item.dx();
			}
			catch(Exception e)
			{
				throw new Hk(e);
			}
		}
        //
        protected internal void Q(rqo150v.lF item, rqo150v.ynS yn)
		{	
			R(item, yn);
			// Output keys mirror the descriptions in H, so a field added here should be described
			// there as well.
			item.su("id", yn.CS());
			item.su("txnnumber", yn.HR("TransactionNumber"));
			item.su("referencenumber", yn.Cd());
			item.su("customername", yn.a());
			item.su("customerid", yn.t());
			item.su("date", yn.CY());
			item.su("itemname", yn.CX());
			item.su("itemid", yn.W());
			item.su("quantity", yn.Co());
			item.su("unitofmeasure", yn.HR("UnitOfMeasure"));
			item.su("rate", yn.Cr());
			item.su("amount", yn.X());
			item.su("balance", yn.S());
			item.su("description", yn.e());
			item.su("accountsreceivable", yn.i());
			item.su("accountsreceivableid", yn.l());
			item.su("class", yn.f());
			item.su("classid", yn.p());
			item.su("billeddate", yn.Y());
			item.su("duedate", yn.m());
			// Concat turns the paid flag into text.
			item.su("ispaid", System.String.Concat(yn.k()));
            item.su("editsequence", yn.HR("EditSequence"));
            item.su("timecreated", yn.HR("TimeCreated"));
            item.su("timemodified", yn.HR("TimeModified"));

            f(item, yn.Ci());
        }
		
		protected internal void V(rqo150v.lF item, rqo150v.ynS yn)
		{
			string s = item.sw("logfile");

			if (Hu.Fo(s) ==  false)
			{
				string s2 = "";
				// dM picks the log heading: 1 for update, 0 for add, anything else logs only the
				// type name.
				if (this.dM() == 1)
				{
					s2 = s2 + "Update request:\r\n" + yn.Cl() + "\r\n";
                }
				else if (this.dM() == 0)
				{
					s2 = s2 + "Add request:\r\n" + yn.Cl() + "\r\n";
				}
				else
				{
					s2 = s2 + Hu.Qn(this) + " request sent\r\n";
                }

				iA w = iA.p(s);

				// Log entries are written at level 2 with a leading blank line.
				w.c(2, "\r\n" + s2);
			}
		}
        //
        protected internal void R(rqo150v.lF item, rqo150v.ynS yn)
		{
            // Log the response.
			string s = item.sw("logfile");

			if (Hu.Fo(s) ==  false)
			{
				iA w = iA.p(s);

				w.c(2, "\r\nResponse:\r\n" + yn.Ci());
			}
		}
		
		public static string H = 
			"<output name=id                          desc='The unique identifier for this statement charge.'/>"+
			"<output name=txnnumber                   desc='The transaction number.'/>"+
			"<output name=referencenumber             desc='The transaction reference number.'/>"+
			"<output name=customername                desc='The name of the customer on the statement charge.'/>"+
			"<output name=customerid                  desc='The id of the customer on the statement charge.'/>"+
			"<output name=date                        desc='The date of the transaction.'/>"+
			"<output name=itemname                    desc='The item name.'/>"+
			"<output name=itemid                      desc='The item identifier.'/>"+
			"<output name=quantity                    desc='Quantity in stock for this inventory item.'/>"+
			"<output name=unitofmeasure               desc='Unit of measure describing the Quantity.'/>"+
			"<output name=rate                        desc='The unit rate charged for this item.'/>"+
			"<output name=amount                      desc='Total amount for this item.'/>"+
			"<output name=balance                     desc='The unpaid amount for this statement charge.'/>"+
			"<output name=description                 desc='A textual description for the statement charge.'/>"+
			"<output name=accountsreceivable          desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/>"+
			"<output name=accountsreceivableid        desc='A reference to the Accounts Receivable account where the money received from this transaction will go.'/>"+
			"<output name=class                       desc='A reference to the class of transaction.'/>"+
			"<output name=classid                     desc='A reference to the class of transaction.'/>"+
			"<output name=billeddate                  desc='Date when the customer was billed.'/>"+
			"<output name=duedate                     desc='Date when the payment is due.'/>"+
			"<output name=ispaid                      desc='Indicates whether this statement charge has been paid.'/>"+
			"<output name=timecreated                 desc='The time the statement charge was created.'/>"+
			"<output name=timemodified                desc='The time the statement charge was modified.'/>"+
			Fyi.bhr;
    }
    internal class Fut : rqo150v.FuC, rqo150v.Dk
	{
        // Operations
        public void K(rqo150v.lF item)
		{
			rqo150v.ynS yn = new rqo150v.ynS();

			try
			{
				Ez(item, yn);
                U(item, yn);
            }
			catch(Exception e)
			{
				throw new Hk(e);
			}
		}
		//
		public string o()
		{
			rqo150v.RD rd = new rqo150v.RD();
	
			rd.du("<rsb:info                   desc='Adds a StatementCharge in QuickBooks.'>");
			rd.du(Fyi.i);
			rd.du(Fyi.bho);
			rd.du(Fyi.h);
			
			rd.du(U());
			
			rd.du(Fyi.K);
			rd.du(FuC.H);
			rd.du("</rsb:info>");

			return rd.ToString();
		}
		//
		private void U(rqo150v.lF item, rqo150v.ynS yn)
		{	
			try
			{
				string s1 = item.sw("customername");
				string s2 = item.sw("customerid");
				string s3 = item.sw("itemname");
				string s4 = item.sw("itemid");

				// At least one customer identifier and one item identifier must be present before
				// anything is sent or logged.
				if (!p(s1) && !p(s2))
				{
					throw new Hk("Customer name or id is missing.");
				}

				if (!p(s3) && !p(s4))
				{
					throw new Hk("Item name or id is missing.");
				}

				// The request is filled before it is logged, so the log shows the full request.
				S(item, yn);
				V(item, yn);

				if (Hu.Fo(item.sw("writetofile")))
				{
					yn.Cp();
					this.i(item, yn);
					e(item, yn);
				}
				else
                {					
                    yn.HR("FullRequest=True");
                    Oj(item, yn.Cl());
				}
			}
			catch(Exception e)
			{
				throw new Hk(e);
			}
		}
		//
		protected internal override int dM()
		{
			return 0;
		}
    }
}
