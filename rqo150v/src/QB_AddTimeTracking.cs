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
	internal class QBTimeTrackingBuilder : rqo150v.QBBuilderBase
	{
		protected internal void SetFields(rqo150v.IScriptContext item, rqo150v.QBTimeTrackingComponent yn)
		{
			if (InputHelper.IsEmpty(item.GetInput("billablestatus")) == false)
			{
				string s1 = item.GetInput("billablestatus").ToLower();

				// Both plain names and their "bs" prefixed forms are accepted, case-insensitive;
				// "billable" and "bsbillable" both map to 1. Any other text stops the operation.
				if (s1.Equals("empty"))
					yn.SetBillableStatus(0);
				else if (s1.Equals("billable"))
					yn.SetBillableStatus(1);
				else if (s1.Equals("notbillable"))
					yn.SetBillableStatus(2);
				else if (s1.Equals("hasbeenbilled"))
					yn.SetBillableStatus(3);

				else if (s1.Equals("bsempty"))
					yn.SetBillableStatus(0);
				else if (s1.Equals("bsbillable"))
					yn.SetBillableStatus(1);
				else if (s1.Equals("bsnotbillable"))
					yn.SetBillableStatus(2);
				else if (s1.Equals("bshasbeenbilled"))
					yn.SetBillableStatus(3);

				else
					throw new QBOperationException("Unknown BillableStatus.  Please set one of the following: Empty, Billable, NotBillable, HasBeenBilled.");
			}
			
			// Here p gates each field, so only inputs it accepts reach the request.
			if (IsGiven(item.GetInput("customername")))
				yn.SetCustomerName(item.GetInput("customername"));

			// The key is read with a mixed-case name, "customerId", unlike the other lowercase
			// keys.
			if (IsGiven(item.GetInput("customerId")))
				yn.SetCustomerId(item.GetInput("customerId"));

			if (IsGiven(item.GetInput("duration")))
				yn.SetDuration(item.GetInput("duration"));

			if (IsGiven(item.GetInput("employeeid")))
				yn.SetEmployeeId(item.GetInput("employeeid"));

			if (IsGiven(item.GetInput("employeename")))
				yn.SetEmployeeName(item.GetInput("employeename"));

			if (IsGiven(item.GetInput("notes")))
				yn.SetNotes(item.GetInput("notes"));
			
			// Class name and id both go through the generic setter as Name=Value pairs; k reads
			// them back by name.
			if (IsGiven(item.GetInput("class")))
				yn.Option("ClassName="+item.GetInput("class"));

			if (IsGiven(item.GetInput("classid")))
				yn.Option("ClassId="+item.GetInput("classid"));

			if (IsGiven(item.GetInput("payrollwageitemid")))
				yn.SetPayrollWageItemId(item.GetInput("payrollwageitemid"));

			if (IsGiven(item.GetInput("payrollwageitemname")))
				yn.SetPayrollWageItemName(item.GetInput("payrollwageitemname"));

			if (IsGiven(item.GetInput("serviceitemid")))
				yn.SetServiceItemId(item.GetInput("serviceitemid"));

			if (IsGiven(item.GetInput("serviceitemname")))
				yn.SetServiceItemName(item.GetInput("serviceitemname"));

			// The date is passed through n before it is set.
			if (IsGiven(item.GetInput("date")))
				yn.SetTransactionDate(FormatDate(item.GetInput("date")));
		}
        //
        protected internal void SetCustomFields(rqo150v.IScriptContext item, rqo150v.QBTimeTrackingComponent yn)
		{

			// process the CustomField_* inputs
			int subCountCustomFields = item.GetInputCount("customfield_name");

			bool custom = false;

			// As in the statement charge path, the record id is set around the custom fields, the
			// second time only when a named field was added.
			if (subCountCustomFields > 0)
				yn.Read(yn.GetId());

			for (int i=0; i<subCountCustomFields; i++)
			{
				// name of the custom field
				string s1 = item.GetInputAt("customfield_name", i);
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
				yn.Read(yn.GetId());
		}
		protected internal void ReturnResult(rqo150v.IScriptContext item, rqo150v.QBTimeTrackingComponent yn)
		{
			// The response is logged before the output row is built.
			this.LogResponse(item, yn);
			int n = yn.GetBillableStatus();
			
			// Codes 0 to 3 match the input mapping in e; any other code leaves billablestatus
			// unset.
			switch(n)
			{
				case 0:
					item.SetOutput("billablestatus", "Empty");
					break;
				case 1:
					item.SetOutput("billablestatus", "Billable");
					break;
				case 2:
					item.SetOutput("billablestatus", "NotBillable");
					break;
				case 3:
					item.SetOutput("billablestatus", "HasBeenBilled");
					break;
			}

			item.SetOutput("customername", yn.GetCustomerName());
			item.SetOutput("customerId", yn.GetCustomerId());
			item.SetOutput("duration", yn.GetDuration());
			item.SetOutput("employeeid", yn.GetEmployeeId());
			item.SetOutput("employeename", yn.GetEmployeeName());
			item.SetOutput("notes", yn.GetNotes());
			
			item.SetOutput("class", yn.Option("ClassName"));
			item.SetOutput("classid", yn.Option("ClassId"));
			
			item.SetOutput("payrollwageitemid", yn.GetPayrollWageItemId());
			item.SetOutput("payrollwageitemname", yn.GetPayrollWageItemName());
			item.SetOutput("id", yn.GetId());
			item.SetOutput("serviceitemid", yn.GetServiceItemId());
			item.SetOutput("serviceitemname", yn.GetServiceItemName());

			// Date and timestamps are emitted only when non-empty, so blank values never appear as
			// output.
			if (InputHelper.IsEmpty(yn.GetTransactionDate()) == false)
			{
				item.SetOutput("date", yn.GetTransactionDate());
			}

            if (InputHelper.IsEmpty(yn.Option("TimeCreated")) == false)
            {
                item.SetOutput("timecreated", yn.Option("TimeCreated"));
            }

            if (InputHelper.IsEmpty(yn.Option("TimeModified")) == false)
            {
                item.SetOutput("timemodified", yn.Option("TimeModified"));
            }

			WriteCustomFields(item, yn.GetResponse());
			// The row is emitted after the custom fields from the response have been added to it.
			item.EmitRow();
		}
		//
		protected internal void LogRequest(rqo150v.IScriptContext item, rqo150v.QBTimeTrackingComponent yn)
		{
			string s = item.GetInput("logfile");

			if (InputHelper.IsEmpty(s) ==  false)
			{
				string s2 = "";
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

				w.Write(2, "\r\n" + s2);
			}
		}
		protected internal void LogResponse(rqo150v.IScriptContext item, rqo150v.QBTimeTrackingComponent yn)
		{
			string s = item.GetInput("logfile");

			if (InputHelper.IsEmpty(s) ==  false)
			{
				FileLog w = FileLog.Open(s);

				w.Write(2, "\r\nResponse:\r\n" + yn.GetResponse());
			}
		}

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
    internal class Fuj : rqo150v.QBTimeTrackingBuilder, rqo150v.IQBOperation
    {
		public void Run(rqo150v.IScriptContext item)
		{
			rqo150v.QBTimeTrackingComponent yn = new rqo150v.QBTimeTrackingComponent();
			
			try
			{
				ConnectTimeTracking(item, yn);
				Y(item, yn);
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
			
			rqo150v.StringBuffer rd = new rqo150v.StringBuffer();
	
			rd.Append("<rsb:info                   desc='Adds a TimeTracking record to QuickBooks.'>");
			rd.Append(QBBuilderBase.WriteToFileInputInfo);
			rd.Append(QBBuilderBase.LogFileInputInfo);
			rd.Append(QBBuilderBase.QbxmlVersionInputInfo);

			// Duration is the only input marked required, as hours and minutes such as "2:30".
			rd.Append("<input name='duration'             desc='The duration of time being tracked. Time is represented in hours followed by minutes, with the character \":\" (colon) separating them. For instance, two hours and thirty minutes is represented as \"2:30\".' required='true' />");

			rd.Append("<input name='date'                 desc='The date of the transaction. The standard formatting for dates is YYYY-MM-DD; i.e., September 2, 2002 is formatted as 2002-09-02. When getting the value of a date property, the date will always be in this format.' />");
			rd.Append(QBTimeTrackingBuilder.InputInfo);

			rd.Append(QBBuilderBase.CustomFieldInputInfo);
			rd.Append(QBTimeTrackingBuilder.OutputInfo);
			rd.Append("</rsb:info>");

			return rd.ToString();
		}
        //
        /// <summary>
		/// Use this function to add time tracking items to QuickBooks.
        /// </summary>
		private void Y(rqo150v.IScriptContext item, rqo150v.QBTimeTrackingComponent yn)
		{	
			try
			{
				SetFields(item, yn);
                // The request is logged before it is sent, and the response is logged later in k.
                LogRequest(item, yn);

				if (InputHelper.IsEmpty(item.GetInput("writetofile")))
				{
					yn.Add();
					SetCustomFields(item, yn);
                    ReturnResult(item, yn);
				}
				else
				{
					// FullRequest=True is set just before submitting the request.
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
