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
	/// Adds QuickBooks time-tracking entries from script inputs. QBTimeTrackingBuilder maps the
	/// inputs onto a time-tracking component, translating billablestatus text to a number from 0 to
	/// 3 and back. It applies paired custom fields after the entry exists, logs request and
	/// response text to an optional log file, and emits the returned entry as one output row; its
	/// InputInfo and OutputInfo strings describe those inputs and outputs. Fuj is the add
	/// operation: Run connects a component, then AddTimeTracking sets fields and logs. It then
	/// either adds the entry and returns it, or writes the full request text to a file.
	/// </summary>
	internal class QBTimeTrackingBuilder : rqo150v.QBBuilderBase
	{
		/// <summary>
		/// Unlike the statement-charge builder, this method has no catch of its own. An unknown
		/// billablestatus throws QBOperationException straight to the caller, which wraps it again.
		/// </summary>
		protected internal void SetFields(rqo150v.IScriptContext request, rqo150v.QBTimeTrackingComponent timeTracking)
		{
			// Matching ignores case because of ToLower, and both plain and bs-prefixed names are
			// accepted. 'BsBillable' becomes 'bsbillable' and sets 1, and 'NotBillable' sets 2. An
			// empty input leaves the status unset.
			if (InputHelper.IsEmpty(request.GetInput("billablestatus")) == false)
			{
				string billableStatus = request.GetInput("billablestatus").ToLower();

				if (billableStatus.Equals("empty"))
					timeTracking.SetBillableStatus(0);
				else if (billableStatus.Equals("billable"))
					timeTracking.SetBillableStatus(1);
				else if (billableStatus.Equals("notbillable"))
					timeTracking.SetBillableStatus(2);
				else if (billableStatus.Equals("hasbeenbilled"))
					timeTracking.SetBillableStatus(3);

				else if (billableStatus.Equals("bsempty"))
					timeTracking.SetBillableStatus(0);
				else if (billableStatus.Equals("bsbillable"))
					timeTracking.SetBillableStatus(1);
				else if (billableStatus.Equals("bsnotbillable"))
					timeTracking.SetBillableStatus(2);
				else if (billableStatus.Equals("bshasbeenbilled"))
					timeTracking.SetBillableStatus(3);

				else
					throw new QBOperationException("Unknown BillableStatus.  Please set one of the following: Empty, Billable, NotBillable, HasBeenBilled.");
			}
			
			// From here on, each input is copied only when IsGiven accepts it; the customer id is
			// read under the exact input name 'customerId'.
			if (IsGiven(request.GetInput("customername")))
				timeTracking.SetCustomerName(request.GetInput("customername"));

			if (IsGiven(request.GetInput("customerId")))
				timeTracking.SetCustomerId(request.GetInput("customerId"));

			if (IsGiven(request.GetInput("duration")))
				timeTracking.SetDuration(request.GetInput("duration"));

			if (IsGiven(request.GetInput("employeeid")))
				timeTracking.SetEmployeeId(request.GetInput("employeeid"));

			if (IsGiven(request.GetInput("employeename")))
				timeTracking.SetEmployeeName(request.GetInput("employeename"));

			if (IsGiven(request.GetInput("notes")))
				timeTracking.SetNotes(request.GetInput("notes"));
			
			// Class name and id go through Option as name=value strings instead of typed setters,
			// and ReturnResult reads them back with Option.
			if (IsGiven(request.GetInput("class")))
				timeTracking.Option("ClassName="+request.GetInput("class"));

			if (IsGiven(request.GetInput("classid")))
				timeTracking.Option("ClassId="+request.GetInput("classid"));

			if (IsGiven(request.GetInput("payrollwageitemid")))
				timeTracking.SetPayrollWageItemId(request.GetInput("payrollwageitemid"));

			if (IsGiven(request.GetInput("payrollwageitemname")))
				timeTracking.SetPayrollWageItemName(request.GetInput("payrollwageitemname"));

			if (IsGiven(request.GetInput("serviceitemid")))
				timeTracking.SetServiceItemId(request.GetInput("serviceitemid"));

			if (IsGiven(request.GetInput("serviceitemname")))
				timeTracking.SetServiceItemName(request.GetInput("serviceitemname"));

			// The date is passed through FormatDate before it reaches the component.
			if (IsGiven(request.GetInput("date")))
				timeTracking.SetTransactionDate(FormatDate(request.GetInput("date")));
		}
        //
        protected internal void SetCustomFields(rqo150v.IScriptContext request, rqo150v.QBTimeTrackingComponent timeTracking)
		{

			// process the CustomField_* inputs
			int subCountCustomFields = request.GetInputCount("customfield_name");

			bool custom = false;

			// When any customfield_name entries exist, the entry is read by its id first, so this
			// runs only after Add has assigned an id.
			if (subCountCustomFields > 0)
				timeTracking.Read(timeTracking.GetId());

			// Names and values pair by index. An empty name skips the pair, and a null value is
			// sent as an empty string.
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
					timeTracking.SetCustomField(fieldName, fieldValue);
					custom = true;
				}
			}

			// The entry is read again only if a field was set, so the response that ReturnResult
			// passes to WriteCustomFields comes from after the custom fields.
			if (custom == true)
				timeTracking.Read(timeTracking.GetId());
		}
		/// <summary>
		/// Logs the response, sets the outputs from the component, then calls EmitRow once, so one
		/// call produces one output row.
		/// </summary>
		protected internal void ReturnResult(rqo150v.IScriptContext request, rqo150v.QBTimeTrackingComponent timeTracking)
		{
			this.LogResponse(request, timeTracking);
			int billableStatus = timeTracking.GetBillableStatus();
			
			// Maps 0 to 3 back to the names SetFields accepts, without the bs prefix. Any other
			// value sets no billablestatus output at all.
			switch(billableStatus)
			{
				case 0:
					request.SetOutput("billablestatus", "Empty");
					break;
				case 1:
					request.SetOutput("billablestatus", "Billable");
					break;
				case 2:
					request.SetOutput("billablestatus", "NotBillable");
					break;
				case 3:
					request.SetOutput("billablestatus", "HasBeenBilled");
					break;
			}

			request.SetOutput("customername", timeTracking.GetCustomerName());
			request.SetOutput("customerId", timeTracking.GetCustomerId());
			request.SetOutput("duration", timeTracking.GetDuration());
			request.SetOutput("employeeid", timeTracking.GetEmployeeId());
			request.SetOutput("employeename", timeTracking.GetEmployeeName());
			request.SetOutput("notes", timeTracking.GetNotes());
			
			request.SetOutput("class", timeTracking.Option("ClassName"));
			request.SetOutput("classid", timeTracking.Option("ClassId"));
			
			request.SetOutput("payrollwageitemid", timeTracking.GetPayrollWageItemId());
			request.SetOutput("payrollwageitemname", timeTracking.GetPayrollWageItemName());
			request.SetOutput("id", timeTracking.GetId());
			request.SetOutput("serviceitemid", timeTracking.GetServiceItemId());
			request.SetOutput("serviceitemname", timeTracking.GetServiceItemName());

			// Date, timecreated and timemodified are set only when non-empty, while the outputs
			// above are set even when blank.
			if (InputHelper.IsEmpty(timeTracking.GetTransactionDate()) == false)
			{
				request.SetOutput("date", timeTracking.GetTransactionDate());
			}

            if (InputHelper.IsEmpty(timeTracking.Option("TimeCreated")) == false)
            {
                request.SetOutput("timecreated", timeTracking.Option("TimeCreated"));
            }

            if (InputHelper.IsEmpty(timeTracking.Option("TimeModified")) == false)
            {
                request.SetOutput("timemodified", timeTracking.Option("TimeModified"));
            }

			// Custom fields come from the raw response text. EmitRow must come last because it
			// ends the row.
			WriteCustomFields(request, timeTracking.GetResponse());
			request.EmitRow();
		}
		//
		protected internal void LogRequest(rqo150v.IScriptContext request, rqo150v.QBTimeTrackingComponent timeTracking)
		{
			// Writes only when logfile is non-empty, opening the file through FileLog on each
			// call. AddTimeTracking calls it after SetFields so the logged request text includes
			// the fields.
			string logFile = request.GetInput("logfile");

			if (InputHelper.IsEmpty(logFile) ==  false)
			{
				string message = "";
				// Fuj's Mode returns 0, so the heading depends on how that value compares with
				// BuilderMode.Update and BuilderMode.Add. Any other value logs only the type name.
				if (this.Mode() == BuilderMode.Update)
				{
					message = message + "Update request:\r\n" + timeTracking.GetRequestText() + "\r\n";
				}
				else if (this.Mode() == BuilderMode.Add)
				{
					message = message + "Add request:\r\n" + timeTracking.GetRequestText() + "\r\n";
				}
				else
				{
					message = message + InputHelper.TypeName(this) + " request sent\r\n";
				}

				FileLog log = FileLog.Open(logFile);

				log.Write(IOLevels.QBXML, "\r\n" + message);
			}
		}
		/// <summary>
		/// Same logfile rule as LogRequest; ReturnResult calls this before setting any output.
		/// </summary>
		protected internal void LogResponse(rqo150v.IScriptContext request, rqo150v.QBTimeTrackingComponent timeTracking)
		{
			string logFile = request.GetInput("logfile");

			if (InputHelper.IsEmpty(logFile) ==  false)
			{
				FileLog log = FileLog.Open(logFile);

				log.Write(IOLevels.QBXML, "\r\nResponse:\r\n" + timeTracking.GetResponse());
			}
		}

		/// <summary>
		/// Holds only the builder-specific inputs. Duration and date are not in it, so Fuj's
		/// GetDescription describes them separately before appending this string.
		/// </summary>
		public static string InputInfo =
			"<input name='billablestatus'           desc='The billing status of this line item. If the billing status is empty (that is, if no billing status appears in QuickBooks), then no BillableStatus value will be returned.' value='Empty,Billable,NotBillable,HasBeenBilled' />"+ 
			"<input name='customername'             desc='The Customer property indicates the Customer who has purchased goods or services from the company. Either CustomerId or CustomerName is required if BillableStatus is not bsNotBillable.' />"+
			"<input name='customerId'               desc='The Customer property indicates the Customer who has purchased goods or services from the company. Either CustomerId or CustomerName is required if BillableStatus is not bsNotBillable.' />"+

			"<input name='employeeid'               desc='A reference to the employee or subcontractor whose time is being tracked. The person is typically an Employee but may be a Vendor or an \"Other Name\" as well. Name/Id Reference Properties. Either EmployeeId or EmployeeName is required.' />"+
			"<input name='employeename'             desc='A reference to the employee or subcontractor whose time is being tracked. The person is typically an Employee but may be a Vendor or an \"Other Name\" as well. Name/Id Reference Properties. Either EmployeeId or EmployeeName is required.' />"+
			"<input name='notes'                    desc='Notes about this transaction.' />"+

			"<input name='class'                    desc='A reference to the class of transaction.'/>"+
			"<input name='classid'                  desc='A reference to the class of transaction.'/>"+

			"<input name='payrollwageitemid'        desc='A payment scheme, such as \"Regular Pay\", \"Overtime Pay\", etc. This property may only be specified if (1) Employee in fact refers to an employee, and not a vendor or subcontractor, and (2) the \"Use time data to create paychecks\" option is selected for this employee (from within the QuickBooks UI.)' />"+
			"<input name='payrollwageitemname'      desc='A payment scheme, such as \"Regular Pay\", \"Overtime Pay\", etc. This property may only be specified if (1) Employee in fact refers to an employee, and not a vendor or subcontractor, and (2) the \"Use time data to create paychecks\" option is selected for this employee (from within the QuickBooks UI.)' />"+

			"<input name='serviceitemid'            desc='The type of work being performed. If a Customer is not specified, ServiceItem is not needed. If BillableStatus is set to bsBillable, then both ServiceItem and Customer are required.' />"+
			"<input name='serviceitemname'          desc='The type of work being performed. If a Customer is not specified, ServiceItem is not needed. If BillableStatus is set to bsBillable, then both ServiceItem and Customer are required.' />";

		/// <summary>
		/// Names here match the keys ReturnResult sets, with the shared custom-field output
		/// description appended.
		/// </summary>
		public static string OutputInfo = 
			"<output name='billablestatus'          desc='The billing status of this line item. If the billing status is empty (that is, if no billing status appears in QuickBooks), then no BillableStatus value will be returned.' />"+
			"<output name='customername'            desc='The name of the customer who has purchased goods or services from the company.' />"+
			"<output name='customerId'              desc='The ID of the customer who has purchased goods or services from the company.' />"+
			"<output name='duration'                desc='The duration of time being tracked.Time is represented in hours followed by minutes, with the character \":\" (colon) separating them. For instance, two hours and thirty minutes is represented as \"2:30\".' />"+
			"<output name='employeeid'              desc='A reference to the employee or subcontractor whose time is being tracked. The person is typically an Employee but may be a Vendor or an \"Other Name\" as well. Name/Id Reference Properties.' />"+
			"<output name='employeename'            desc='A reference to the employee or subcontractor whose time is being tracked. The person is typically an Employee but may be a Vendor or an \"Other Name\" as well. Name/Id Reference Properties.' />"+
			"<output name='notes'                   desc='Notes about this transaction.' />"+

			"<output name='class'                   desc='A reference to the class of transaction.'/>"+
			"<output name='classid'                 desc='A reference to the class of transaction.'/>"+

			"<output name='payrollwageitemid'       desc='A payment scheme, such as \"Regular Pay\", \"Overtime Pay\", etc. This property may only be specified if (1) Employee in fact refers to an employee, and not a vendor or subcontractor, and (2) the \"Use time data to create paychecks\" option is selected for this employee (from within the QuickBooks UI.)' />"+
			"<output name='payrollwageitemname'     desc='A payment scheme, such as \"Regular Pay\", \"Overtime Pay\", etc. This property may only be specified if (1) Employee in fact refers to an employee, and not a vendor or subcontractor, and (2) the \"Use time data to create paychecks\" option is selected for this employee (from within the QuickBooks UI.)' />"+

			"<output name='id'                      desc='An Id is an alphanumerical identifier assigned by the server whenever an object is added to QuickBooks. It is guaranteed to be unique across all objects of the same type.' />"+
			"<output name='serviceitemid'           desc='The type of work being performed. If a Customer is not specified, ServiceItem is not needed. If BillableStatus is set to bsBillable, then both ServiceItem and Customer are required.' />"+
			"<output name='serviceitemname'         desc='The type of work being performed. If a Customer is not specified, ServiceItem is not needed. If BillableStatus is set to bsBillable, then both ServiceItem and Customer are required.' />"+
			"<output name='timecreated'             desc='The time the entry was created.' />"+
			"<output name='timemodified'            desc='The time the entry was modified.' />"+
			"<output name='date'                    desc='The date of the transaction. The standard formatting for dates is YYYY-MM-DD; i.e., September 2, 2002 is formatted as 2002-09-02. When getting the value of a date property, the date will always be in this format.' />"+
			QBBuilderBase.CustomFieldOutputInfo;
    }
    /// <summary>
    /// The add operation for time-tracking entries: Run is the entry point and GetDescription
    /// documents its inputs and outputs.
    /// </summary>
    internal class Fuj : rqo150v.QBTimeTrackingBuilder, rqo150v.IQBOperation
    {
		public void Run(rqo150v.IScriptContext request)
		{
			// The component is connected before AddTimeTracking fills and sends it.
			rqo150v.QBTimeTrackingComponent timeTracking = new rqo150v.QBTimeTrackingComponent();
			
			try
			{
				ConnectTimeTracking(request, timeTracking);
				AddTimeTracking(request, timeTracking);
			}
			catch(Exception e)
			{
				throw new QBOperationException(e);
			}
		}
		//

		public string GetDescription()
		{
            // Information used to describe the inputs and outputs
            // of this operation.
			
			rqo150v.StringBuffer info = new rqo150v.StringBuffer();
	
			// Fragment order: the opening info tag, then shared write-to-file, log-file and
			// qbXML-version inputs, duration marked required, date, builder inputs, custom-field
			// inputs and outputs, then the closing tag.
			info.Append("<rsb:info                   desc='Adds a TimeTracking record to QuickBooks.'>");
			info.Append(QBBuilderBase.WriteToFileInputInfo);
			info.Append(QBBuilderBase.LogFileInputInfo);
			info.Append(QBBuilderBase.QbxmlVersionInputInfo);

			info.Append("<input name='duration'             desc='The duration of time being tracked. Time is represented in hours followed by minutes, with the character \":\" (colon) separating them. For instance, two hours and thirty minutes is represented as \"2:30\".' required='true' />");

			info.Append("<input name='date'                 desc='The date of the transaction. The standard formatting for dates is YYYY-MM-DD; i.e., September 2, 2002 is formatted as 2002-09-02. When getting the value of a date property, the date will always be in this format.' />");
			info.Append(QBTimeTrackingBuilder.InputInfo);

			info.Append(QBBuilderBase.CustomFieldInputInfo);
			info.Append(QBTimeTrackingBuilder.OutputInfo);
			info.Append("</rsb:info>");

			return info.ToString();
		}
        //
        /// <summary>
		/// Use this function to add time tracking items to QuickBooks.
        /// </summary>
		private void AddTimeTracking(rqo150v.IScriptContext request, rqo150v.QBTimeTrackingComponent timeTracking)
		{	
			// No customer or employee check happens here; SetFields rejects only an unknown
			// billablestatus before anything is sent.
			try
			{
				SetFields(request, timeTracking);
                LogRequest(request, timeTracking);

				// With writetofile empty, the entry is added, custom fields that need its id are
				// applied, and the row is emitted. Otherwise Add is never called and the full
				// request text is written to the file.
				if (InputHelper.IsEmpty(request.GetInput("writetofile")))
				{
					timeTracking.Add();
					SetCustomFields(request, timeTracking);
                    ReturnResult(request, timeTracking);
				}
				else
				{
					timeTracking.Option("FullRequest=True");
                    WriteToFile(request, timeTracking.GetRequestText());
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
			// Mode returns 0, which LogRequest compares with BuilderMode values to choose the log
			// heading.
			return 0;
		}
	}
}
