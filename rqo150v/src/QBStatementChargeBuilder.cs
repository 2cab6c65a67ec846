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
    /// <summary>
    /// Builds, sends and reports QuickBooks statement charges from script inputs.
    /// QBStatementChargeBuilder copies request inputs onto a statement charge component, applies
    /// paired custom-field inputs after the charge exists, and logs request and response text to an
    /// optional log file. It writes the returned charge's fields as one output row, and its
    /// InputInfo and OutputInfo hold the XML that describes those inputs and outputs. Fut is the
    /// add operation: it connects a component, checks that a customer and an item are given, and
    /// fills and logs the request. It then either adds the charge and emits the result, or writes
    /// the full request text to a file.
    /// </summary>
    internal class QBStatementChargeBuilder : rqo150v.QBBuilderBase
	{
		/// <summary>
		/// Virtual so a derived operation can replace the input list; Fut's GetDescription inserts
		/// the returned string between the shared inputs and the custom-field inputs.
		/// </summary>
		protected internal virtual string InputInfo()
		{
			string info = "<input name=referencenumber             desc='The transaction reference number.'/>"+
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
			return info;
		}
        //
        protected internal void SetFields(rqo150v.IScriptContext request, rqo150v.QBStatementChargeComponent charge)
		{	
            // Each input is copied only when GetInput returns non-null, so an omitted input leaves
            // the component's value untouched while an empty string is still passed through.
            try
			{
				if (request.GetInput("referencenumber") != null)
                {
					charge.SetRefNumber(request.GetInput("referencenumber"));
                }
                if (request.GetInput("customername") != null)
                {
					charge.SetCustomerName(request.GetInput("customername"));
                }
                if (request.GetInput("customerid") != null)
                {
					charge.SetCustomerId(request.GetInput("customerid"));
                }
                if (request.GetInput("date") != null)
				{
					charge.SetTransactionDate(request.GetInput("date"));
                }
                if (request.GetInput("itemname") != null)
                {
					charge.SetItemName(request.GetInput("itemname"));
                }
                if (request.GetInput("itemid") != null)
                {
					charge.SetItemId(request.GetInput("itemid"));
                }
                if (request.GetInput("quantity") != null)
                {
					charge.SetQuantity(request.GetInput("quantity"));
				}
				if (request.GetInput("customerid") != null)
				{
					charge.SetCustomerId(request.GetInput("customerid"));
                }
                if (request.GetInput("unitofmeasure") != null)
                {
					// Unit of measure goes through the component's Option call as a name=value
					// string instead of a typed setter, and WriteResult reads it back the same
					// way.
					charge.Option("UnitOfMeasure="+request.GetInput("unitofmeasure"));
				}
                if (request.GetInput("rate") != null)
                {
					charge.SetRate(request.GetInput("rate"));
                }
                if (request.GetInput("amount") != null)
                {
                    // Get string.
                    string amount = request.GetInput("amount");

                    // Get index of last decimal char.
                    int index = amount.LastIndexOf(".");

                    // Use the last comma instead if it comes after the last period.
                    if(amount.LastIndexOf(",") > index)
                        index = amount.LastIndexOf(",");

                    // Format two-decimal string.
                    if(index == -1)
                        amount = amount + ".00";
                    else if(index == amount.Length-1)
                        amount = amount + "00";
                    else if(index == amount.Length-2)
                        amount = amount + "0";

					// Examples through the padding above: '12' becomes '12.00', '12.' becomes
					// '12.00', and '12.5' becomes '12.50'. '12,5' becomes '12,50' because the
					// comma is the last separator. '12.345' and '1,234' pass unchanged because
					// their separator is neither last nor second to last.
					charge.SetAmount(amount);
                }
                if (request.GetInput("description") != null)
                {
					charge.SetDescription(request.GetInput("description"));
                }
                if (request.GetInput("accountsreceivable") != null)
                {
					charge.SetARAccountName(request.GetInput("accountsreceivable"));
                }
                if (request.GetInput("accountsreceivableid") != null)
                {
					charge.SetARAccountId(request.GetInput("accountsreceivableid"));
                }
                if (request.GetInput("class") != null)
                {
					charge.SetClassName(request.GetInput("class"));
                }
                if (request.GetInput("classid") != null)
                {
					charge.SetClassId(request.GetInput("classid"));
                }
                if (request.GetInput("billeddate") != null)
                {
					charge.SetBilledDate(request.GetInput("billeddate"));
                }
                if (request.GetInput("duedate") != null)
                {
					charge.SetDueDate(request.GetInput("duedate"));
                }
            }
			catch(Exception e)
			{
				// Any failure from a setter is wrapped in QBOperationException, the same type the
				// callers throw.
				throw new QBOperationException(e);
			}    
		}
		//
		protected internal void SetCustomFields(rqo150v.IScriptContext request, rqo150v.QBStatementChargeComponent charge)
		{
			// process the CustomField_* inputs
			int subCountCustomFields = request.GetInputCount("customfield_name");

			bool custom = false;

			// When any customfield_name entries exist, the charge is read by its id before fields
			// are set, so this must run after Add has given the charge an id.
			if (subCountCustomFields > 0)
			{
				charge.Read(charge.GetId()); 
			}

			// Names and values are paired by index. An empty name skips that index, and a missing
			// value is sent as an empty string.
			for (int i=0; i<subCountCustomFields; i++)
			{
				// name of the custom field
				string fieldName = request.GetInputAt("customfield_name", i);
				if (InputHelper.IsEmpty(fieldName) == false)
				{
					// value of the custom field
					string fieldValue = request.GetInputAt("customfield_value", i);
					if (fieldValue==null) fieldValue="";

					// add the name-value pair
					charge.SetCustomField(fieldName, fieldValue);
					custom = true;
				}
			}

			// A second read by id happens only when at least one field was set, so the GetResponse
			// text that WriteResult passes to WriteCustomFields comes from a read made after the
			// fields were set.
			if (custom == true)
			{
				charge.Read(charge.GetId()); 
			}
		}
        //
        protected internal void ReturnResult(rqo150v.IScriptContext request, rqo150v.QBStatementChargeComponent charge)
		{
			// An empty next value is written to rows@next for a single added charge.
			ReturnResultWithNext(request, charge, "");
		}
		protected internal void ReturnResultWithNext(rqo150v.IScriptContext request, rqo150v.QBStatementChargeComponent charge, string next)
		{
			try
			{
				string outputItem = request.GetInput("outputitem");

				WriteResult(request, charge);
				// The caller-supplied next value goes out with the row under rows@next. EmitRow
				// then ends the row, so every output must be set before it.
				request.SetOutput("rows@next", next);
				request.EmitRow();
			}
			catch(Exception e)
			{
				throw new QBOperationException(e);
			}
		}
        //
        protected internal void WriteResult(rqo150v.IScriptContext request, rqo150v.QBStatementChargeComponent charge)
		{	
			// The response is logged before any output is set, so the log holds the raw response
			// even if a later getter throws.
			LogResponse(request, charge);
			// Output keys mirror the descriptions in OutputInfo, so a field added here should be described
			// there as well.
			request.SetOutput("id", charge.GetId());
			request.SetOutput("txnnumber", charge.Option("TransactionNumber"));
			request.SetOutput("referencenumber", charge.GetRefNumber());
			request.SetOutput("customername", charge.GetCustomerName());
			request.SetOutput("customerid", charge.GetCustomerId());
			request.SetOutput("date", charge.GetTransactionDate());
			request.SetOutput("itemname", charge.GetItemName());
			request.SetOutput("itemid", charge.GetItemId());
			request.SetOutput("quantity", charge.GetQuantity());
			request.SetOutput("unitofmeasure", charge.Option("UnitOfMeasure"));
			request.SetOutput("rate", charge.GetRate());
			request.SetOutput("amount", charge.GetAmount());
			request.SetOutput("balance", charge.GetBalance());
			request.SetOutput("description", charge.GetDescription());
			request.SetOutput("accountsreceivable", charge.GetARAccountName());
			request.SetOutput("accountsreceivableid", charge.GetARAccountId());
			request.SetOutput("class", charge.GetClassName());
			request.SetOutput("classid", charge.GetClassId());
			request.SetOutput("billeddate", charge.GetBilledDate());
			request.SetOutput("duedate", charge.GetDueDate());
			// GetIsPaid's value is turned into its string form through String.Concat.
			request.SetOutput("ispaid", System.String.Concat(charge.GetIsPaid()));
            request.SetOutput("editsequence", charge.Option("EditSequence"));
            request.SetOutput("timecreated", charge.Option("TimeCreated"));
            request.SetOutput("timemodified", charge.Option("TimeModified"));

            WriteCustomFields(request, charge.GetResponse());
        }
		
		/// <summary>
		/// Writes only when the logfile input is non-empty, opening the file through FileLog on
		/// each call and writing at the QBXML level after a leading line break. Call it after
		/// SetFields so GetRequestText carries the fields.
		/// </summary>
		protected internal void LogRequest(rqo150v.IScriptContext request, rqo150v.QBStatementChargeComponent charge)
		{
			string logFile = request.GetInput("logfile");

			if (InputHelper.IsEmpty(logFile) ==  false)
			{
				string message = "";
				// Mode picks the log heading: 1 for update, 0 for add, anything else logs only the
				// type name.
				if (this.Mode() == BuilderMode.Update)
				{
					message = message + "Update request:\r\n" + charge.GetRequestText() + "\r\n";
                }
				else if (this.Mode() == BuilderMode.Add)
				{
					message = message + "Add request:\r\n" + charge.GetRequestText() + "\r\n";
				}
				else
				{
					message = message + InputHelper.TypeName(this) + " request sent\r\n";
                }

				FileLog log = FileLog.Open(logFile);

				log.Write(IOLevels.QBXML, "\r\n" + message);
			}
		}
        //
        protected internal void LogResponse(rqo150v.IScriptContext request, rqo150v.QBStatementChargeComponent charge)
		{
            // Log the response.
			string logFile = request.GetInput("logfile");

			// Same logfile rule as LogRequest; the response text follows a 'Response:' heading.
			if (InputHelper.IsEmpty(logFile) ==  false)
			{
				FileLog log = FileLog.Open(logFile);

				log.Write(IOLevels.QBXML, "\r\nResponse:\r\n" + charge.GetResponse());
			}
		}
		
		/// <summary>
		/// Describes the outputs WriteResult sets, with the shared custom-field output description
		/// appended at the end.
		/// </summary>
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
    /// <summary>
    /// The add operation for statement charges: Run is its entry point and GetDescription documents
    /// it.
    /// </summary>
    internal class Fut : rqo150v.QBStatementChargeBuilder, rqo150v.IQBOperation
	{
        // Operations
        public void Run(rqo150v.IScriptContext request)
		{
			// The component is connected before AddStatementCharge fills and sends it.
			rqo150v.QBStatementChargeComponent charge = new rqo150v.QBStatementChargeComponent();

			try
			{
				ConnectStatementCharge(request, charge);
                AddStatementCharge(request, charge);
            }
			catch(Exception e)
			{
				throw new QBOperationException(e);
			}
		}
		//
		public string GetDescription()
		{
			rqo150v.StringBuffer info = new rqo150v.StringBuffer();
	
			// Fragment order: the opening info tag, then shared write-to-file, log-file and
			// qbXML-version inputs, builder inputs, custom-field inputs and statement-charge
			// outputs, then the closing tag.
			info.Append("<rsb:info                   desc='Adds a StatementCharge in QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);
			
			info.Append(InputInfo());
			
			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBStatementChargeBuilder.OutputInfo);
			info.Append("</rsb:info>");

			return info.ToString();
		}
		//
		private void AddStatementCharge(rqo150v.IScriptContext request, rqo150v.QBStatementChargeComponent charge)
		{	
			try
			{
				string customerName = request.GetInput("customername");
				string customerId = request.GetInput("customerid");
				string itemName = request.GetInput("itemname");
				string itemId = request.GetInput("itemid");

				// Either the name or the id is enough, for both the customer and the item. With
				// both missing, the operation stops before any field is set or request sent, and
				// the thrown exception is caught below and wrapped again in QBOperationException.
				if (!IsGiven(customerName) && !IsGiven(customerId))
				{
					throw new QBOperationException("Customer name or id is missing.");
				}

				if (!IsGiven(itemName) && !IsGiven(itemId))
				{
					throw new QBOperationException("Item name or id is missing.");
				}

				// Fields are set before logging so the logged request text carries them.
				SetFields(request, charge);
				LogRequest(request, charge);

				// With writetofile empty, the charge is added, custom fields that need its new id
				// are applied, and the result row is emitted. Otherwise Add is never called and
				// the full request text is written out instead.
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					charge.Add();
					this.SetCustomFields(request, charge);
                    ReturnResult(request, charge);
				}
				else
                {					
                    charge.Option("FullRequest=True");
                    WriteToFile(request, charge.GetRequestText());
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
