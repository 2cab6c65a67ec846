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
	internal class Fug : rqo150v.Fyi
	{
		protected internal void e(rqo150v.lF item, rqo150v.yno yn)
		{
			if (Hu.Fo(item.sw("billablestatus")) == false)
			{
				string s1 = item.sw("billablestatus").ToLower();

				// Both plain names and their "bs" prefixed forms are accepted, case-insensitive;
				// "billable" and "bsbillable" both map to 1. Any other text stops the operation.
				if (s1.Equals("empty"))
					yn.J(0);
				else if (s1.Equals("billable"))
					yn.J(1);
				else if (s1.Equals("notbillable"))
					yn.J(2);
				else if (s1.Equals("hasbeenbilled"))
					yn.J(3);

				else if (s1.Equals("bsempty"))
					yn.J(0);
				else if (s1.Equals("bsbillable"))
					yn.J(1);
				else if (s1.Equals("bsnotbillable"))
					yn.J(2);
				else if (s1.Equals("bshasbeenbilled"))
					yn.J(3);

				else
					throw new Hk("Unknown BillableStatus.  Please set one of the following: Empty, Billable, NotBillable, HasBeenBilled.");
			}
			
			// Here p gates each field, so only inputs it accepts reach the request.
			if (p(item.sw("customername")))
				yn.Q(item.sw("customername"));

			// The key is read with a mixed-case name, "customerId", unlike the other lowercase
			// keys.
			if (p(item.sw("customerId")))
				yn.R(item.sw("customerId"));

			if (p(item.sw("duration")))
				yn.t(item.sw("duration"));

			if (p(item.sw("employeeid")))
				yn.S(item.sw("employeeid"));

			if (p(item.sw("employeename")))
				yn.m(item.sw("employeename"));

			if (p(item.sw("notes")))
				yn.X(item.sw("notes"));
			
			// Class name and id both go through the generic setter as Name=Value pairs; k reads
			// them back by name.
			if (p(item.sw("class")))
				yn.Hm("ClassName="+item.sw("class"));

			if (p(item.sw("classid")))
				yn.Hm("ClassId="+item.sw("classid"));

			if (p(item.sw("payrollwageitemid")))
				yn.k(item.sw("payrollwageitemid"));

			if (p(item.sw("payrollwageitemname")))
				yn.D(item.sw("payrollwageitemname"));

			if (p(item.sw("serviceitemid")))
				yn.HQ(item.sw("serviceitemid"));

			if (p(item.sw("serviceitemname")))
				yn.Ht(item.sw("serviceitemname"));

			// The date is passed through n before it is set.
			if (p(item.sw("date")))
				yn.HS(n(item.sw("date")));
		}
        //
        protected internal void B(rqo150v.lF item, rqo150v.yno yn)
		{

			// process the CustomField_* inputs
			int subCountCustomFields = item.sC("customfield_name");

			bool custom = false;

			// As in the statement charge path, the record id is set around the custom fields, the
			// second time only when a named field was added.
			if (subCountCustomFields > 0)
				yn.HX(yn.vv());

			for (int i=0; i<subCountCustomFields; i++)
			{
				// name of the custom field
				string s1 = item.sq("customfield_name", i);
				if (Hu.Fo(s1) == false)
				{
					// value of the custom field
					string s2 = item.sq("customfield_value", i);
					if (s2==null) s2="";
					
					// add the name-value pair
					yn.O(s1, s2);
					custom = true;
				}
			}

			if (custom == true)
				yn.HX(yn.vv());
		}
		protected internal void k(rqo150v.lF item, rqo150v.yno yn)
		{
			// The response is logged before the output row is built.
			this.X(item, yn);
			int n = yn.Y();
			
			// Codes 0 to 3 match the input mapping in e; any other code leaves billablestatus
			// unset.
			switch(n)
			{
				case 0:
					item.su("billablestatus", "Empty");
					break;
				case 1:
					item.su("billablestatus", "Billable");
					break;
				case 2:
					item.su("billablestatus", "NotBillable");
					break;
				case 3:
					item.su("billablestatus", "HasBeenBilled");
					break;
			}

			item.su("customername", yn.J());
			item.su("customerId", yn.Q());
			item.su("duration", yn.e());
			item.su("employeeid", yn.O());
			item.su("employeename", yn.g());
			item.su("notes", yn.X());
			
			item.su("class", yn.Hm("ClassName"));
			item.su("classid", yn.Hm("ClassId"));
			
			item.su("payrollwageitemid", yn.l());
			item.su("payrollwageitemname", yn.S());
			item.su("id", yn.vv());
			item.su("serviceitemid", yn.vH());
			item.su("serviceitemname", yn.vF());

			// Date and timestamps are emitted only when non-empty, so blank values never appear as
			// output.
			if (Hu.Fo(yn.vQ()) == false)
			{
				item.su("date", yn.vQ());
			}

            if (Hu.Fo(yn.Hm("TimeCreated")) == false)
            {
                item.su("timecreated", yn.Hm("TimeCreated"));
            }

            if (Hu.Fo(yn.Hm("TimeModified")) == false)
            {
                item.su("timemodified", yn.Hm("TimeModified"));
            }

			f(item, yn.vY());
			// The row is emitted after the custom fields from the response have been added to it.
			item.dx();
		}
		//
		protected internal void c(rqo150v.lF item, rqo150v.yno yn)
		{
			string s = item.sw("logfile");

			if (Hu.Fo(s) ==  false)
			{
				string s2 = "";
				if (this.dM() == 1)
				{
					s2 = s2 + "Update request:\r\n" + yn.U() + "\r\n";
				}
				else if (this.dM() == 0)
				{
					s2 = s2 + "Add request:\r\n" + yn.U() + "\r\n";
				}
				else
				{
					s2 = s2 + Hu.Qn(this) + " request sent\r\n";
				}

				iA w = iA.p(s);

				w.c(2, "\r\n" + s2);
			}
		}
		protected internal void X(rqo150v.lF item, rqo150v.yno yn)
		{
			string s = item.sw("logfile");

			if (Hu.Fo(s) ==  false)
			{
				iA w = iA.p(s);

				w.c(2, "\r\nResponse:\r\n" + yn.vY());
			}
		}

		public static string P =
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

		public static string L = 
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
			Fyi.bhr;
    }
    internal class Fuj : rqo150v.Fug, rqo150v.Dk
    {
		public void K(rqo150v.lF item)
		{
			rqo150v.yno yn = new rqo150v.yno();
			
			try
			{
				YW(item, yn);
				Y(item, yn);
			}
			catch(Exception e)
			{
				throw new Hk(e);
			}
		}
		//

		public string o()
		{
            // Information used to describe the inputs and outputs
            // of this operation.
			
			rqo150v.RD rd = new rqo150v.RD();
	
			rd.du("<rsb:info                   desc='Adds a TimeTracking record to QuickBooks.'>");
			rd.du(Fyi.i);
			rd.du(Fyi.bho);
			rd.du(Fyi.h);

			// Duration is the only input marked required, as hours and minutes such as "2:30".
			rd.du("<input name='duration'             desc='The duration of time being tracked. Time is represented in hours followed by minutes, with the character \":\" (colon) separating them. For instance, two hours and thirty minutes is represented as \"2:30\".' required='true' />");

			rd.du("<input name='date'                 desc='The date of the transaction. The standard formatting for dates is YYYY-MM-DD; i.e., September 2, 2002 is formatted as 2002-09-02. When getting the value of a date property, the date will always be in this format.' />");
			rd.du(Fug.P);

			rd.du(Fyi.K);
			rd.du(Fug.L);
			rd.du("</rsb:info>");

			return rd.ToString();
		}
        //
        /// <summary>
		/// Use this function to add time tracking items to QuickBooks.
        /// </summary>
		private void Y(rqo150v.lF item, rqo150v.yno yn)
		{	
			try
			{
				e(item, yn);
                // The request is logged before it is sent, and the response is logged later in k.
                c(item, yn);

				if (Hu.Fo(item.sw("writetofile")))
				{
					yn.vJ();
					B(item, yn);
                    k(item, yn);
				}
				else
				{
					// FullRequest=True is set just before submitting the request.
					yn.Hm("FullRequest=True");
                    Oj(item, yn.U());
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
