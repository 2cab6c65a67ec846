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
    internal class QBStatementChargeBuilder : rqo150v.QBBuilderBase
	{
		protected internal virtual string InputInfo()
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
        protected internal void SetFields(rqo150v.IScriptContext item, rqo150v.QBStatementChargeComponent yn)
		{	
            try
			{
				// Only inputs that are present are copied, so an absent value leaves the request
				// field unset rather than blank.
				if (item.GetInput("referencenumber") != null)
                {
					yn.SetRefNumber(item.GetInput("referencenumber"));
                }
                if (item.GetInput("customername") != null)
                {
					yn.SetCustomerName(item.GetInput("customername"));
                }
                if (item.GetInput("customerid") != null)
                {
					yn.SetCustomerId(item.GetInput("customerid"));
                }
                if (item.GetInput("date") != null)
				{
					yn.SetTransactionDate(item.GetInput("date"));
                }
                if (item.GetInput("itemname") != null)
                {
					yn.SetItemName(item.GetInput("itemname"));
                }
                if (item.GetInput("itemid") != null)
                {
					yn.SetItemId(item.GetInput("itemid"));
                }
                if (item.GetInput("quantity") != null)
                {
					yn.SetQuantity(item.GetInput("quantity"));
				}
				// This repeats the customerid step above and sets the same value a second time.
				if (item.GetInput("customerid") != null)
				{
					yn.SetCustomerId(item.GetInput("customerid"));
                }
                if (item.GetInput("unitofmeasure") != null)
                {
					// Unit of measure goes through the generic setter as a Name=Value pair; Q
					// reads it back by the bare name.
					yn.Option("UnitOfMeasure="+item.GetInput("unitofmeasure"));
				}
                if (item.GetInput("rate") != null)
                {
					yn.SetRate(item.GetInput("rate"));
                }
                // The amount is padded to two decimals: "12" becomes "12.00", "12." becomes
                // "12.00" and "12.5" becomes "12.50", with the later of '.' or ',' taken as the
                // separator. Three or more digits after the separator are left untouched.
                if (item.GetInput("amount") != null)
                {
                    // Get string.
                    string amt = item.GetInput("amount");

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

					yn.SetAmount(amt);
                }
                if (item.GetInput("description") != null)
                {
					yn.SetDescription(item.GetInput("description"));
                }
                if (item.GetInput("accountsreceivable") != null)
                {
					yn.SetARAccountName(item.GetInput("accountsreceivable"));
                }
                if (item.GetInput("accountsreceivableid") != null)
                {
					yn.SetARAccountId(item.GetInput("accountsreceivableid"));
                }
                if (item.GetInput("class") != null)
                {
					yn.SetClassName(item.GetInput("class"));
                }
                if (item.GetInput("classid") != null)
                {
					yn.SetClassId(item.GetInput("classid"));
                }
                if (item.GetInput("billeddate") != null)
                {
					yn.SetBilledDate(item.GetInput("billeddate"));
                }
                if (item.GetInput("duedate") != null)
                {
					yn.SetDueDate(item.GetInput("duedate"));
                }
            }
			catch(Exception e)
			{
				throw new QBOperationException(e);
			}    
		}
		//
		protected internal void SetCustomFields(rqo150v.IScriptContext item, rqo150v.QBStatementChargeComponent yn)
		{
			// process the CustomField_* inputs
			int subCountCustomFields = item.GetInputCount("customfield_name");

			bool custom = false;

			if (subCountCustomFields > 0)
			{
				// The record id is pushed into the request before custom fields are added and
				// again afterwards, but only if at least one field had a name.
				yn.Read(yn.GetId()); 
			}

			for (int i=0; i<subCountCustomFields; i++)
			{
				// name of the custom field
				string s1 = item.GetInputAt("customfield_name", i);
				// Rows with an empty name are skipped; a missing value is sent as an empty string.
				if (InputHelper.IsEmpty(s1) == false)
				{
					// value of the custom field
					string s2 = item.GetInputAt("customfield_value", i);
					if (s2==null) s2="";

					// add the name-value pair
					yn.SetCustomField(s1, s2);
					custom = true;
				}
			}

			if (custom == true)
			{
				yn.Read(yn.GetId()); 
			}
		}
        //
        protected internal void ReturnResult(rqo150v.IScriptContext item, rqo150v.QBStatementChargeComponent yn)
		{
			ReturnResultWithNext(item, yn, "");
		}
		protected internal void ReturnResultWithNext(rqo150v.IScriptContext item, rqo150v.QBStatementChargeComponent yn, string next)
		{
			try
			{
				string s = item.GetInput("outputitem");

				WriteResult(item, yn);
				// The caller's next-page marker is copied onto the output row before it is
				// emitted.
				item.SetOutput("rows@next", next);
				item.EmitRow();
			}
			catch(Exception e)
			{
				throw new QBOperationException(e);
			}
		}
        //
        protected internal void WriteResult(rqo150v.IScriptContext item, rqo150v.QBStatementChargeComponent yn)
		{	
			LogResponse(item, yn);
			// Output keys mirror the descriptions in OutputInfo, so a field added here should be described
			// there as well.
			item.SetOutput("id", yn.GetId());
			item.SetOutput("txnnumber", yn.Option("TransactionNumber"));
			item.SetOutput("referencenumber", yn.GetRefNumber());
			item.SetOutput("customername", yn.GetCustomerName());
			item.SetOutput("customerid", yn.GetCustomerId());
			item.SetOutput("date", yn.GetTransactionDate());
			item.SetOutput("itemname", yn.GetItemName());
			item.SetOutput("itemid", yn.GetItemId());
			item.SetOutput("quantity", yn.GetQuantity());
			item.SetOutput("unitofmeasure", yn.Option("UnitOfMeasure"));
			item.SetOutput("rate", yn.GetRate());
			item.SetOutput("amount", yn.GetAmount());
			item.SetOutput("balance", yn.GetBalance());
			item.SetOutput("description", yn.GetDescription());
			item.SetOutput("accountsreceivable", yn.GetARAccountName());
			item.SetOutput("accountsreceivableid", yn.GetARAccountId());
			item.SetOutput("class", yn.GetClassName());
			item.SetOutput("classid", yn.GetClassId());
			item.SetOutput("billeddate", yn.GetBilledDate());
			item.SetOutput("duedate", yn.GetDueDate());
			// Concat turns the paid flag into text.
			item.SetOutput("ispaid", System.String.Concat(yn.GetIsPaid()));
            item.SetOutput("editsequence", yn.Option("EditSequence"));
            item.SetOutput("timecreated", yn.Option("TimeCreated"));
            item.SetOutput("timemodified", yn.Option("TimeModified"));

            WriteCustomFields(item, yn.GetResponse());
        }
		
		protected internal void LogRequest(rqo150v.IScriptContext item, rqo150v.QBStatementChargeComponent yn)
		{
			string s = item.GetInput("logfile");

			if (InputHelper.IsEmpty(s) ==  false)
			{
				string s2 = "";
				// Mode picks the log heading: 1 for update, 0 for add, anything else logs only the
				// type name.
				if (this.Mode() == BuilderMode.Update)
				{
					s2 = s2 + "Update request:\r\n" + yn.GetRequestText() + "\r\n";
                }
				else if (this.Mode() == BuilderMode.Add)
				{
					s2 = s2 + "Add request:\r\n" + yn.GetRequestText() + "\r\n";
				}
				else
				{
					s2 = s2 + InputHelper.TypeName(this) + " request sent\r\n";
                }

				FileLog w = FileLog.Open(s);

				// Log entries are written at level 2 with a leading blank line.
				w.Write(2, "\r\n" + s2);
			}
		}
        //
        protected internal void LogResponse(rqo150v.IScriptContext item, rqo150v.QBStatementChargeComponent yn)
		{
            // Log the response.
			string s = item.GetInput("logfile");

			if (InputHelper.IsEmpty(s) ==  false)
			{
				FileLog w = FileLog.Open(s);

				w.Write(2, "\r\nResponse:\r\n" + yn.GetResponse());
			}
		}
		
		public static string OutputInfo = 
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
			QBBuilderBase.CustomFieldOutputInfo;
    }
    internal class Fut : rqo150v.QBStatementChargeBuilder, rqo150v.IQBOperation
	{
        // Operations
        public void Run(rqo150v.IScriptContext item)
		{
			rqo150v.QBStatementChargeComponent yn = new rqo150v.QBStatementChargeComponent();

			try
			{
				ConnectStatementCharge(item, yn);
                U(item, yn);
            }
			catch(Exception e)
			{
				throw new QBOperationException(e);
			}
		}
		//
		public string GetDescription()
		{
			rqo150v.StringBuffer rd = new rqo150v.StringBuffer();
	
			rd.Append("<rsb:info                   desc='Adds a StatementCharge in QuickBooks.'>");
			rd.Append(QBBuilderBase.WriteToFileInputInfo);
			rd.Append(QBBuilderBase.LogFileInputInfo);
			rd.Append(QBBuilderBase.QbxmlVersionInputInfo);
			
			rd.Append(InputInfo());
			
			rd.Append(QBBuilderBase.CustomFieldInputInfo);
			rd.Append(QBStatementChargeBuilder.OutputInfo);
			rd.Append("</rsb:info>");

			return rd.ToString();
		}
		//
		private void U(rqo150v.IScriptContext item, rqo150v.QBStatementChargeComponent yn)
		{	
			try
			{
				string s1 = item.GetInput("customername");
				string s2 = item.GetInput("customerid");
				string s3 = item.GetInput("itemname");
				string s4 = item.GetInput("itemid");

				// At least one customer identifier and one item identifier must be present before
				// anything is sent or logged.
				if (!IsGiven(s1) && !IsGiven(s2))
				{
					throw new QBOperationException("Customer name or id is missing.");
				}

				if (!IsGiven(s3) && !IsGiven(s4))
				{
					throw new QBOperationException("Item name or id is missing.");
				}

				// The request is filled before it is logged, so the log shows the full request.
				SetFields(item, yn);
				LogRequest(item, yn);

				if (InputHelper.IsEmpty(item.GetInput("writetofile")))
				{
					yn.Add();
					this.SetCustomFields(item, yn);
                    ReturnResult(item, yn);
				}
				else
                {					
                    yn.Option("FullRequest=True");
                    WriteToFile(item, yn.GetRequestText());
				}
			}
			catch(Exception e)
			{
				throw new QBOperationException(e);
			}
		}
		//
		protected internal override int Mode()
		{
			return 0;
		}
    }
}
