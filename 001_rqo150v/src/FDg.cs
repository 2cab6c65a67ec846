using System;
using System.Windows.Forms;
using System.Data.Common;
using Microsoft.VisualBasic;
using System.Globalization;

using CultureInfo = System.Globalization.CultureInfo;


namespace rqo150v
{
	class FDg : Fyi
	{
		// Static should return columns actually supported by the corresponding query.
		public static string U =
			  "<output name='accountnumber'"
				+ " desc='The account number for this employee.'/>"

			  + "<output name='name'"
				+ " desc='The name of the employee.'/>"

			  + Fyi.O("","Employee")

			  + "<output name='alternatephone'"
				+ " desc='An alternate phone number for the employee.'/>"

			  + "<output name='earningsid#'"
				+ " desc='Id of the employee earnings entry.'/>"

			  + "<output name='earningsrate#'"
				+ " desc='Employee Earnings rate. Used for payroll. Format Float.'/>"

			  + "<output name='earningsratepercent#'"
				+ " desc='Employee Earnings ratepercent. Used for payroll. Format Float.'/>"

			  + "<output name='earningswageid#'"
				+ " desc='A reference id to the wage. Used for payroll.'/>"

			  + "<output name='earningswagename#'"
				+ " desc='A reference name to the wage. Used for payroll.'/>"

			  + "<output name='email'"
				+ " desc='The email address of the employee.'/>"

			  + "<output name='salutation'"
				+ " desc='A salutation, such as Mr., Mrs., etc.'/>"

			  + "<output name='firstname'"
				+ " desc='First name of the employee.'/>"

			  + "<output name='middleinitial'"
				+ " desc='Middle initial of the employee.'/>"

			  + "<output name='lastname'"
				+ " desc='Last name of the employee.'/>"

			  + "<output name='jobtitle'"
				+ " desc='Job title of the employee.'/>"

			  + "<output name='employeetype'"
				+ " desc='The type of employee.'/>"

			  + "<output name='gender'"
				+ " desc='The gender of the Employee: gMale or gFemale.'/>"

			  + "<output name='hireddate'"
				+ " desc='The date the employee was hired.'/>"

			  + "<output name='ssn'"
				+ " desc='The social security number for the employee.'/>"

			  + "<output name='isactive'"
				+ " desc='This property indicates whether this object is currently enabled for use by QuickBooks.'/>"

			  + "<output name='notes'"
				+ " desc='This property may contain any notes you wish to make concerning the transaction.'/>"

			  + "<output name='payperiod'"
				+ " desc='Indicates how often employees are paid. The default value is"
				+ " whatever the QuickBooks user has set in the QuickBooks Employee"
				+ " Preferences.'/>"

			  + "<output name='payrollclassid'"
				+ " desc='A reference to the class into which"
				+ " this employee payroll falls. Id/Name Reference Properties.'/>"

			  + "<output name='payrollclassname'"
				+ " desc='A reference to the class into which"
				+ " this employee payroll falls. Id/Name Reference Properties.'/>"

			  + "<output name='phone'"
				+ " desc='The phone number of the employee.'/>"

			  + "<output name='printas'"
				+ " desc='The name to be printed.'/>"

			  + "<output name='mobilephone'"
				+ " desc='The employees mobile phone number.'/>"

			  + "<output name='pager'"
				+ " desc='The employee&apos;s pager number.'/>"

			  + "<output name='pagerpin'"
				+ " desc='A personal identification number for the employees"
				+ " pager.'/>"

			  + "<output name='fax'"
				+ " desc='The employees fax number.'/>"

			  + "<output name='birthdate'"
				+ " desc='The employees date of birth.'/>"

			  + "<output name='id'"
				+ " desc='A RefId is an alphanumerical identifier assigned"
				+ " by the server whenever an object is added to QuickBooks.'/>"

			  + "<output name='releaseddate'"
				+ " desc='The date the employee was released (if he/she was released).'/>"

			  + "<output name='timedataforpaychecks'"
				+ " desc='Indicates whether time data is used to create paychecks for"
				+ " this employee.'/>"

			  + "<output name='timecreated'"
				+ " desc='The time the employee was created.'/>"

			  + "<output name='timemodified'"
				+ " desc='The time the employee was modified.'/>"

			  + "<output name='editsequence'"
				+ " desc='An identifier for this copy of the object.'/>"

			  + "<output name='sicktimeaccrualperiod'"
				+ " desc='Sicktime hours accrual period.'/>"

			  + "<output name='sicktimeaccrualstartdate'"
				+ " desc='Sicktime accrual start date. Minimum QBXMLVersion \"5.0\". The standard"
				+ " formatting for dates is YYYY-MM-DD; i.e., September 2, 2002 is"
				+ " formatted as 2002-09-02.'/>"

			  + "<output name='sicktimeaccrued'"
				+ " desc='Sicktime hours accrued. Time is represented in hours followed by minutes,"
				+ " with the character \":\" (colon) separating them. For instance, two hours"
				+ " and thirty minutes is represented as \"2:30\". Seconds are not supported."
				+ " The integrated application has no permission to access personal data. "
				+ "The QuickBooks administrator can grant permission to access personal data "
				+ "through the Integrated Application preferences.'/>"

			  + "<output name='sicktimeavailable'"
				+ " desc='Sicktime hours available. Time is represented in hours followed by minutes,"
				+ " with the character \":\" (colon) separating them. For instance, two hours"
				+ " and thirty minutes is represented as \"2:30\". Seconds are not supported."
				+ " The integrated application has no permission to access personal data."
				+ " The QuickBooks administrator can grant permission to access personal data"
				+ " through the Integrated Application preferences.'/>"

			  + "<output name='sicktimemaximum'"
				+ " desc='Sicktime maximum hours. Time is represented in hours followed by minutes,"
				+ " with the character \":\" (colon) separating them. For instance, two hours"
				+ " and thirty minutes is represented as \"2:30\". Seconds are not supported'/>"

			  + "<output name='sicktimeyearlyreset'"
				+ " desc='Sicktime hours resets each year. Default false.'/>"

			  + "<output name='sicktimeused'"
				+ " desc='Sicktime hours used. Time is represented in hours followed by minutes,"
				+ " with the character \":\" (colon) separating them. For instance, two hours"
				+ " and thirty minutes is represented as \"2:30\". Seconds are not supported."
				+ " Minimum QBXMLVersion \"5.0\". '/>"

			  + "<output name='vacationtimeaccrualperiod'"
				+ " desc='Vacationtime hours accrual period.'/>"

			  + "<output name='vacationtimeaccrualstartdate'"
				+ " desc='Vacationtime accrual start date. Minimum QBXMLVersion \"5.0\". The standard"
				+ " formatting for dates is YYYY-MM-DD; i.e., September 2, 2002 is"
				+ " formatted as 2002-09-02.'/>"

			  + "<output name='vacationtimeaccrued'"
				+ " desc='Vacationtime hours accrued. Time is represented in hours followed by minutes,"
				+ " with the character \":\" (colon) separating them. For instance, two hours"
				+ " and thirty minutes is represented as \"2:30\". Seconds are not"
				+ " supported.'/>"

			  + "<output name='vacationtimeavailable'"
				+ " desc='Vacationtime hours available. Time is represented in hours followed by minutes,"
				+ " with the character \":\" (colon) separating them. For instance, two hours"
				+ " and thirty minutes is represented as \"2:30\". Seconds are not"
				+ " supported.'/>"

			  + "<output name='vacationtimemaximum'"
				+ " desc='VacationTime maximum hours. Time is represented in hours followed by minutes,"
				+ " with the character \":\" (colon) separating them. For instance, two hours"
				+ " and thirty minutes is represented as \"2:30\". Seconds are not"
				+ " supported.'/>"

			  + "<output name='vacationtimeyearlyreset'"
				+ " desc='Vacationtime hours resets each year. Default false.'/>"

			  + "<output name='vacationtimeused'"
				+ " desc='Vacationtime hours used. Time is represented in hours followed by minutes,"
				+ " with the character \":\" (colon) separating them. For instance, two hours"
				+ " and thirty minutes is represented as \"2:30\". Seconds are not"
				+ " supported. Minimum QBXMLVersion \"5.0\".'/>"

			  + Fyi.bhr;


		protected internal override string l()
		{
			string result;
			result =
				  "<input name='accountnumber'"
					+ " desc='The account number for this employee.'/>"

					+ Fyi.Q("", "Employee")

					+ "<input name='alternatephone'"
					+ " desc='An alternate phone number for the employee.'/>"

					+ "<input name='earningsid#'"
					+ " desc='Id of the employee earnings entry.'/>"

					+ "<input name='earningsrate#'"
					+ " desc='Employee Earnings rate. Used for payroll. Format Float.'/>"

					+ "<input name='earningsratepercent#'"
					+ " desc='Employee Earnings ratepercent. "
					+ "Used for payroll. Format Float.'/>"

					+ "<input name='earningswageid#'"
					+ " desc='A reference id to the wage. Used for payroll.'/>"

					+ "<input name='earningswagename#'"
					+ " desc='A reference name to the wage. Used for payroll.'/>"

					+ (this.dM() == 1 ? "<input name='earningsbehavior#'"
					 + " desc='The behavior for the earning. This is required for updating earnings. "
					 + "There are three behaviors: Add, Delete and Update.' "
					 + "values='ADD,DELETE,UPDATE'/>" : "")

					+ "<input name='salutation'"
					+ " desc='A salutation, such as Mr., Mrs., etc.'/>"

					+ "<input name='firstname'"
					+ " desc='First name of the employee.'/>"

					+ "<input name='middleinitial'"
					+ " desc='Middle initial of the employee.'/>"

					+ "<input name='lastname'"
					+ " desc='Last name of the employee.'/>"

					+ "<input name='jobtitle'"
					+ " desc='Job title of the employee.'/>"

					+ "<input name='email'"
					+ " desc='The email address of the employee.'/>"

					+ "<input name='employeetype'"
					+ " desc='The type of employee. A default value of etRegular will be"
					+ " assigned after Add operations if the field is not specified. "
					+ "This property is allowed in Add operations, and not used in Update"
					+ " operations.'"
					+ " />"

					+ "<input name='gender'"
					+ " desc='The gender of the Employee: gMale or gFemale. This "
					+ "property is allowed in Add operations, and not used in Update"
					+ " operations.'"
					+ " />"

					+ "<input name='hireddate'"
					+ " desc='The date the employee was hired. The standard"
					+ " formatting for dates is YYYY-MM-DD; i.e., September 2, 2002 is"
					+ " formatted as 2002-09-02.'/>"

					+ "<input name='isactive'"
					+ " desc='Boolean indicating whether this object is currently enabled for"
					+ " use by QuickBooks.'"
					+ " />"

					+ "<input name='notes'"
					+ " desc='This property may contain any notes you wish to make concerning "
					+ "the transaction.'"
					+ " />"

					+ "<input name='payperiod'"
					+ " desc='Indicates how often employees are paid. The default value is"
					+ " whatever the QuickBooks user has set in the QuickBooks Employee"
					+ " Preferences.'"
					+ " />"

					+ "<input name='payrollclassid'"
					+ " desc='A reference to the class into which"
					+ " this employee payroll falls. Id/Name Reference Properties.'/>"

					+ "<input name='payrollclassname'"
					+ " desc='A reference to the class into which"
					+ " this employee payroll falls. Id/Name Reference Properties.'/>"

					+ "<input name='phone'"
					+ " desc='The phone number of the employee.'/>"

					+ "<input name='printas'"
					+ " desc='The name to be printed.'/>"

					+ "<input name='mobilephone'"
					+ " desc='The employees mobile phone number.'/>"

					+ "<input name='pager'"
					+ " desc='The employee&apos;s pager number.'/>"

					+ "<input name='pagerpin'"
					+ " desc='A personal identification number for the employees "
					+ "pager.'/>"

					+ "<input name='fax'"
					+ " desc='The employees fax number.'/>"

					+ "<input name='birthdate'"
					+ " desc='The employees date of birth.'/>"

					+ "<input name='timedataforpaychecks'"
					+ " desc='Indicates whether time data is used to create paychecks for"
					+ " this employee.'"
					+ " />"

					+ "<input name='sicktimeaccrualperiod'"
					+ " desc='Sicktime hours accrual period.' "
					+ "value='BeginningOfYear,EveryHourOnPaycheck,EveryPaycheck'"
					+ " />"

					+ "<input name='sicktimeaccrualstartdate'"
					+ " desc='Sicktime accrual start date. Minimum QBXMLVersion \"5.0\". "
					+ "The standard"
					+ " formatting for dates is YYYY-MM-DD; i.e., September 2, 2002 is"
					+ " formatted as 2002-09-02.'/>"

					+ "<input name='sicktimeaccrued'"
					+ " desc='Sicktime hours accrued. Time is represented in hours"
					+ " followed by minutes,"
					+ " with the character \":\" (colon) separating them. For instance, two hours"
					+ " and thirty minutes is represented as \"2:30\". Seconds are not supported."
					+ " The integrated application has no permission to access personal data. "
					+ "The QuickBooks administrator can grant permission to access personal data "
					+ "through the Integrated Application preferences.'/>"

					+ "<input name='sicktimeavailable'"
					+ " desc='Sicktime hours available. Time is represented in hours followed"
					+ " by minutes,"
					+ " with the character \":\" (colon) separating them. For instance, two hours"
					+ " and thirty minutes is represented as \"2:30\". Seconds are not supported."
					+ " The integrated application has no permission to access personal data."
					+ " The QuickBooks administrator can grant permission to access personal data"
					+ " through the Integrated Application preferences.'"
					+ " />"

					+ "<input name='sicktimemaximum'"
					+ " desc='Sicktime maximum hours. Time is represented in hours followed by minutes,"
					+ " with the character \":\" (colon) separating them. For instance, two hours"
					+ " and thirty minutes is represented as \"2:30\". Seconds are not supported'/>"

					+ "<input name='sicktimeyearlyreset'"
					+ " desc='Sicktime hours resets each year. Default false.'"
					+ " values='true,false' def='false'"
					+ " />"

					+ "<input name='sicktimeused'"
					+ " desc='Sicktime hours used. Time is represented in hours followed"
					+ " by minutes,"
					+ " with the character \":\" (colon) separating them. For instance, two hours"
					+ " and thirty minutes is represented as \"2:30\". Seconds are not supported."
					+ " Minimum QBXMLVersion \"5.0\". '/>"

					+ "<input name='vacationtimeaccrualperiod'"
					+ " desc='Vacationtime hours accrual period.' "
					+ "value='BeginningOfYear,EveryHourOnPaycheck,EveryPaycheck'"
					+ " />"

					+ "<input name='vacationtimeaccrualstartdate'"
					+ " desc='Vacationtime accrual start date. Minimum QBXMLVersion \"5.0\". "
					+ "The standard"
					+ " formatting for dates is YYYY-MM-DD; i.e., September 2, 2002 is"
					+ " formatted as 2002-09-02.'/>"

					+ "<input name='vacationtimeaccrued'"
					+ " desc='Vacationtime hours accrued. Time is represented in hours"
					+ " followed by minutes,"
					+ " with the character \":\" (colon) separating them."
					+ " For instance, two hours"
					+ " and thirty minutes is represented as \"2:30\". Seconds are"
					+ " not supported.'/>"

					+ "<input name='vacationtimeavailable'"
					+ " desc='Vacationtime hours available. Time is represented in hours"
					+ " followed by minutes,"
					+ " with the character \":\" (colon) separating them. For instance, two hours"
					+ " and thirty minutes is represented as \"2:30\". Seconds are not supported.'"
					+ " />"

					+ "<input name='vacationtimemaximum'"
					+ " desc='VacationTime maximum hours. Time is represented in hours "
					+ "followed by minutes,"
					+ " with the character \":\" (colon) separating them. For instance, two hours"
					+ " and thirty minutes is represented as \"2:30\". "
					+ "Seconds are not supported.'/>"

					+ "<input name='vacationtimeyearlyreset'"
					+ " desc='Vacationtime hours resets each year. Default false.'"
					+ " values='true,false' def='false'"
					+ " />"

					+ "<input name='vacationtimeused'"
					+ " desc='Vacationtime hours used. Time is represented in hours followed"
					+ " by minutes,"
					+ " with the character \":\" (colon) separating them. For instance, two hours"
					+ " and thirty minutes is represented as \"2:30\". Seconds are not supported."
					+ " Minimum QBXMLVersion \"5.0\".'/>";

			return result;
		}


		/// <summary>
		/// Builds the pay earnings entries of the request. In update mode (dM() == 1) each entry
		/// carries an earningsbehavior of ADD, DELETE or UPDATE and addresses an existing entry by
		/// index. In add mode (dM() == 0) the earnings list is rebuilt from scratch.
		/// </summary>
		private void f(lF dt, yWH rq)
		{
			// 1. Lets see how many earnings entries the user has defined.
			int iCnt = 0;
			if (dM() == 1)
			{
				// In update mode the number of earningsbehavior values sets how many entries are
				// processed, so an entry without a behavior is never reached.
				iCnt = dt.sC("earningsbehavior");
			}
			else if (dM() == 0)
			{
				// In add mode an entry may name its wage by name, by id or by both, so the longer
				// of the two lists sets the count. For example, 2 wage names and 3 wage ids give 3
				// entries.
				int iwagenamecount = dt.sC("earningswagename");
				int iwageidcount = dt.sC("earningswageid");
				iCnt = (iwagenamecount > iwageidcount) ? iwagenamecount : iwageidcount;

				// Earnings already on the request are dropped before the loop, so entries are
				// appended from index 0 and the entry order matches the input order.
				rq.D(); // need to clear earnings out
			}

			// The ids (the positions as read) of the entries, kept in step with the edits below.
			System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
			for (int n = 0; n < rq.U(); n++)
			{
				ids.Add(n.ToString());
			}

			// 2. Loop through the corresponding fields and call the Employeerq method.
			for (int ii = 0; ii < iCnt; ii++)
			{
				string earningsid = dt.sq("earningsid", ii);
				string earningswagename = dt.sq("earningswagename", ii);
				string earningswageid = dt.sq("earningswageid", ii);
				string earningsratepercent = dt.sq("earningsratepercent", ii);
				string earningsrate = dt.sq("earningsrate", ii);
				string earningsbehavior = dt.sq("earningsbehavior", ii);

				// The entry index defaults to the loop position. ADD replaces it with the index of
				// the newly appended entry, and UPDATE or DELETE replace it with the index of the
				// entry of that earningsid.
				int ieid = ii;
				if (dM() == 1)
				{
					// In update mode every entry needs a behavior. Without one the intended
					// operation cannot be told, so the whole request is rejected.
					if (Hu.Fo(earningsbehavior))
					{
						throw new Hk(
							"The earningsbehavior must be specified for Update earnings.");
					}

					// The new entry's index is taken before appending, so it equals the prior
					// count. For example, with 2 existing entries the new one gets index 2.
					// Reversing these two calls would make the index point one past the new entry.
					if (earningsbehavior.ToUpper().Equals("ADD"))
					{
						ieid = rq.U();
						rq.Y();
						ids.Add(null);
					}
					else if (!Hu.Fo(earningsid))
					{
						// Only the ids of the entries as read that are still there are accepted.
						// With 3 entries, ids 0 to 2 pass and 3 is rejected.
						ieid = Find(ids.Count, n => ids[n], earningsid);
						if (ieid < 0)
						{
							throw new Hk("The earningsid " + earningsid +
								" is not a proper id.");
						}
					}
					else
					{
						throw new Hk("The earningsid must be specified to update or" +
							" delete earnings items.");
					}

					// A deleted entry must not receive rate or wage values, so the rest of the
					// loop body is skipped.
					if (earningsbehavior.ToUpper().Equals("DELETE"))
					{
						rq.g(ieid);
						ids.RemoveAt(ieid);
						continue;
					}
				}
				else if (dM() == 0)
				{
					// An added entry with neither a wage name nor a wage id would have no wage
					// reference, so it is rejected before an entry is appended.
					if (Hu.Fo(earningswagename) && Hu.Fo(earningswageid))
					{
						throw new Hk(
							"Either the earningswagename or the earningswageid " +
							"must be provided.");
					}
					rq.Y();
				}

				// Rate, percent, wage id and wage name are each set only when given. In update
				// mode an omitted value leaves the existing one untouched.
				if (p(earningsrate))
				{
					rq.k(ieid, earningsrate);
				}

				if (p(earningsratepercent))
				{
					rq.D(ieid, earningsratepercent);
				}

				if (!Hu.Fo(earningswageid))
				{
					rq.m(ieid, earningswageid);
				}

				if (!Hu.Fo(earningswagename))
				{
					rq.W(ieid, earningswagename);
				}
			}

			// If update entries were given and every earnings entry ends up deleted, the request
			// carries an explicit clear flag. An empty earnings list alone would not express
			// "remove all".
			if (dM() == 1 && iCnt > 0 && rq.U() == 0)
			{
				rq.oh("ClearEarningsFlag=True");
			}
		}


		/// <summary>
		/// Copies the employee columns of the input row into the request. Optional text fields are
		/// sent only when p() accepts them. The earnings entries are handled last by f().
		/// </summary>
		protected internal void m(lF dt, yWH rq)
		{
			// The name is checked with Hu.Fo rather than p(), unlike most fields that follow.
			if (!Hu.Fo(dt.sw("name")))
			{
				rq.k(dt.sw("name"));
			}

			if (p(dt.sw("accountnumber")))
			{
				rq.U(dt.sw("accountnumber"));
			}

			// The address-like block for the empty prefix is built by the shared helper R, from
			// the request's current value for that block.
			rq.t(R(dt, "", rq.h()));

			if (p(dt.sw("alternatephone")))
			{
				rq.l(dt.sw("alternatephone"));
			}

			if (p(dt.sw("email")))
			{
				rq.B(dt.sw("email"));
			}

			// These fields are set through generic "Name=Value" properties rather than dedicated
			// setters. The names must match the ones read back in Q, such as "Salutation" and
			// "FirstName".
			if (p(dt.sw("salutation")))
			{
				rq.oh("Salutation=" + dt.sw("salutation"));
			}

			if (p(dt.sw("firstname")))
			{
				rq.oh("FirstName=" + dt.sw("firstname"));
			}

			if (p(dt.sw("middleinitial")))
			{
				rq.oh("MiddleInitial=" + dt.sw("middleinitial"));
			}

			if (p(dt.sw("lastname")))
			{
				rq.oh("LastName=" + dt.sw("lastname"));
			}

			if (p(dt.sw("jobtitle")))
			{
				rq.oh("JobTitle=" + dt.sw("jobtitle"));
			}

			// Matching ignores case, since the value is lowercased first, and accepts both the
			// plain name and the "et"-prefixed name. For example, "Regular" and "etRegular" both
			// map to 1. Any other text rejects the request.
			if (!Hu.Fo(dt.sw("employeetype")))
			{
				string smyValue = dt.sw("employeetype").ToLower();

				if (smyValue.Equals("unspecified"))
				{
					rq.Y(0);
				}
				else if (smyValue.Equals("regular"))
				{
					rq.Y(1);
				}
				else if (smyValue.Equals("officer"))
				{
					rq.Y(2);
				}
				else if (smyValue.Equals("statutory"))
				{
					rq.Y(3);
				}
				else if (smyValue.Equals("owner"))
				{
					rq.Y(4);
				}
				else if (smyValue.Equals("etunspecified"))
				{
					rq.Y(0);
				}
				else if (smyValue.Equals("etregular"))
				{
					rq.Y(1);
				}
				else if (smyValue.Equals("etofficer"))
				{
					rq.Y(2);
				}
				else if (smyValue.Equals("etstatutory"))
				{
					rq.Y(3);
				}
				else if (smyValue.Equals("etowner"))
				{
					rq.Y(4);
				}
				else
				{
					throw new Hk("Unknown EmployeeType.  " +
						"Please set one of the following: Unspecified, Regular," +
						" Officer, Statutory, Owner.");
				}
			}

			// Same scheme as the employee type: plain or "g"-prefixed names, any case, mapped to 0
			// to 2. Anything else is an error.
			if (!Hu.Fo(dt.sw("gender")))
			{
				string smyValue = dt.sw("gender").ToLower();

				if (smyValue.Equals("unspecified"))
				{
					rq.X(0);
				}
				else if (smyValue.Equals("male"))
				{
					rq.X(1);
				}
				else if (smyValue.Equals("female"))
				{
					rq.X(2);
				}
				else if (smyValue.Equals("gunspecified"))
				{
					rq.X(0);
				}
				else if (smyValue.Equals("gmale"))
				{
					rq.X(1);
				}
				else if (smyValue.Equals("gfemale"))
				{
					rq.X(2);
				}
				else
				{
					throw new Hk("Unknown Gender.  Please set one of the" +
						" following: Unspecified, Male, Female.");
				}
			}

			// Dates go through n() before being set. Birth date also goes through n(), although it
			// is sent as a generic property.
			if (p(dt.sw("hireddate")))
			{
				rq.S(n(dt.sw("hireddate")));
			}

			// isactive is converted to a boolean by ylo.e whenever it is non-empty, even where p()
			// would skip it.
			if (!Hu.Fo(dt.sw("isactive")))
			{
				rq.h(ylo.e(dt.sw("isactive")));
			}

			if (p(dt.sw("notes")))
			{
				rq.Z(dt.sw("notes"));
			}

			// Plain or "pp"-prefixed period names, any case, map to 1 to 7. For example,
			// "biweekly" and "ppBiweekly" both map to 3. The read side maps 0 back to "NotSet",
			// which is not accepted here.
			if (!Hu.Fo(dt.sw("payperiod")))
			{
				string smyValue = dt.sw("payperiod").ToLower();

				if (smyValue.Equals("daily"))
				{
					rq.ow(1);
				}
				else if (smyValue.Equals("weekly"))
				{
					rq.ow(2);
				}
				else if (smyValue.Equals("biweekly"))
				{
					rq.ow(3);
				}
				else if (smyValue.Equals("semimonthly"))
				{
					rq.ow(4);
				}
				else if (smyValue.Equals("monthly"))
				{
					rq.ow(5);
				}
				else if (smyValue.Equals("quarterly"))
				{
					rq.ow(6);
				}
				else if (smyValue.Equals("yearly"))
				{
					rq.ow(7);
				}
				else if (smyValue.Equals("ppdaily"))
				{
					rq.ow(1);
				}
				else if (smyValue.Equals("ppweekly"))
				{
					rq.ow(2);
				}
				else if (smyValue.Equals("ppbiweekly"))
				{
					rq.ow(3);
				}
				else if (smyValue.Equals("ppsemimonthly"))
				{
					rq.ow(4);
				}
				else if (smyValue.Equals("ppmonthly"))
				{
					rq.ow(5);
				}
				else if (smyValue.Equals("ppquarterly"))
				{
					rq.ow(6);
				}
				else if (smyValue.Equals("ppyearly"))
				{
					rq.ow(7);
				}
				else
				{
					throw new Hk("Unknown PayPeriod.  " +
						"Please set one of the following: Daily, Weekly, Biweekly," +
						" Semimonthly, Monthly, Quarterly, Yearly.");
				}
			}

			if (p(dt.sw("payrollclassid")))
			{
				rq.oo(dt.sw("payrollclassid"));
			}

			if (p(dt.sw("payrollclassname")))
			{
				rq.oU(dt.sw("payrollclassname"));
			}

			if (p(dt.sw("phone")))
			{
				rq.oM(dt.sw("phone"));
			}

			if (p(dt.sw("releaseddate")))
			{
				rq.og(n(dt.sw("releaseddate")));
			}

			if (p(dt.sw("ssn")))
			{
				rq.oq(dt.sw("ssn"));
			}

			if (p(dt.sw("printas")))
			{
				rq.oh("PrintAs=" + dt.sw("printas"));
			}

			if (p(dt.sw("mobilephone")))
			{
				rq.oh("Mobile=" + dt.sw("mobilephone"));
			}

			if (p(dt.sw("pager")))
			{
				rq.oh("Pager=" + dt.sw("pager"));
			}

			if (p(dt.sw("pagerpin")))
			{
				rq.oh("PagerPIN=" + dt.sw("pagerpin"));
			}

			if (p(dt.sw("fax")))
			{
				rq.oh("Fax=" + dt.sw("fax"));
			}

			if (p(dt.sw("birthdate")))
			{
				rq.oh("BirthDate=" + n(dt.sw("birthdate")));
			}


			// Plain or "td"-prefixed names, any case, map to 1 or 2. Unknown text rejects the
			// request.
			if (!Hu.Fo(dt.sw("timedataforpaychecks")))
			{
				string smyValue = dt.sw("timedataforpaychecks").ToLower();

				if (smyValue.Equals("usetimedata"))
				{
					rq.oB(1);
				}
				else if (smyValue.Equals("donotusetimedata"))
				{
					rq.oB(2);
				}
				else if (smyValue.Equals("tdusetimedata"))
				{
					rq.oB(1);
				}
				else if (smyValue.Equals("tddonotusetimedata"))
				{
					rq.oB(2);
				}
				else
				{
					throw new Hk("Unknown TimeDataForPaychecks.  Please set one of" +
						" the following: UseTimeData, DoNotUseTimeData.");
				}
			}

			// The sick time block is filled only if at least one of these six fields is present.
			// The yearly reset flag is read inside the block, so a reset value given on its own is
			// not sent.
			if (p(dt.sw("sicktimeaccrualperiod")) ||
				p(dt.sw("sicktimeaccrualstartdate")) ||
				p(dt.sw("sicktimeaccrued")) ||
				p(dt.sw("sicktimemaximum")) ||
				p(dt.sw("sicktimeavailable")) ||
				p(dt.sw("sicktimeused"))
				)
			{
				string smyValue = dt.sw("sicktimeaccrualperiod");

				if (!Hu.Fo(smyValue))
				{
					// The accrual period comparison is exact and case-sensitive, unlike the enums
					// above. A value other than these three sets nothing and raises no error.
					if (smyValue.Equals("BeginningOfYear"))
					{
						rq.ov(1);
					}
					else if (smyValue.Equals("EveryHourOnPaycheck"))
					{
						rq.ov(2);
					}
					else if (smyValue.Equals("EveryPaycheck"))
					{
						rq.ov(3);
					}
				}

				if (p(dt.sw("sicktimeaccrualstartdate")))
				{
					rq.of(n(dt.sw("sicktimeaccrualstartdate")));
				}
				if (p(dt.sw("sicktimeaccrued")))
				{
					rq.oJ(dt.sw("sicktimeaccrued"));
				}

				if (p(dt.sw("sicktimemaximum")))
				{
					rq.oC(dt.sw("sicktimemaximum"));
				}

				if (p(dt.sw("sicktimeavailable")))
				{
					rq.oe(dt.sw("sicktimeavailable"));
				}

				if (p(dt.sw("sicktimeused")))
				{
					rq.op(dt.sw("sicktimeused"));
				}

				string sickflag = dt.sw("sicktimeyearlyreset");
				if (!Hu.Fo(sickflag))
				{
					rq.od(ylo.e(sickflag));
				}

			}

			// Same rule as the sick time block: the vacation yearly reset flag is sent only
			// alongside one of these six fields.
			if (p(dt.sw("vacationtimeaccrualperiod")) ||
				p(dt.sw("vacationtimeaccrualstartdate")) ||
				p(dt.sw("vacationtimeaccrued")) ||
				p(dt.sw("vacationtimemaximum")) ||
				p(dt.sw("vacationtimeavailable")) ||
				p(dt.sw("vacationtimeused"))
				)
			{
				string smyValue = dt.sw("vacationtimeaccrualperiod");

				if (!Hu.Fo(smyValue))
				{
					// Exact, case-sensitive match. Other values are silently ignored.
					if (smyValue.Equals("BeginningOfYear"))
					{
						rq.oI(1);
					}
					else if (smyValue.Equals("EveryHourOnPaycheck"))
					{
						rq.oI(2);
					}
					else if (smyValue.Equals("EveryPaycheck"))
					{
						rq.oI(3);
					}
				}

				if (p(dt.sw("vacationtimeaccrualstartdate")))
				{
					rq.ok(n(dt.sw("vacationtimeaccrualstartdate")));
				}

				if (p(dt.sw("vacationtimeaccrued")))
				{
					rq.oY(dt.sw("vacationtimeaccrued"));
				}

				if (p(dt.sw("vacationtimemaximum")))
				{
					rq.oS(dt.sw("vacationtimemaximum"));
				}

				if (p(dt.sw("vacationtimeavailable")))
				{
					rq.oX(dt.sw("vacationtimeavailable"));
				}

				if (p(dt.sw("vacationtimeused")))
				{
					rq.@or(dt.sw("vacationtimeused"));
				}

				string vacationflag = dt.sw("vacationtimeyearlyreset");
				if (!Hu.Fo(vacationflag))
				{
					rq.oA(ylo.e(vacationflag));
				}
			}

			// Earnings run last, after all employee fields are on the request.
			f(dt, rq);
		}


		/// <summary>
		/// Adds custom fields given as parallel customfield_name and customfield_value lists. A
		/// missing value is sent as an empty string, and an entry with an empty name is skipped.
		/// </summary>
		protected internal void D(lF dt, yWH rq)
		{
			// Handle custom fields.
			int customCount = dt.sC("customfield_name");
			bool useroptions = false;

			if (customCount > 0)
			{
				// rq.oZ is called with the request's id before any custom field is written, and
				// again afterwards only if at least one field was actually added.
				rq.oZ(rq.hU());
			}

			for (int ii = 0; ii < customCount; ii++)
			{
				string cfName = dt.sq("customfield_name", ii);
				if (!Hu.Fo(cfName))
				{
					string cfValue = dt.sq("customfield_value", ii);
					cfValue = (cfValue == null ? "" : cfValue);
					rq.n(cfName, cfValue);
					useroptions = true;
				}
			}

			if (useroptions)
			{
				rq.oZ(rq.hU());
			}
		}


		// Process the response retrieved by the provider
		// into rows that the driver can build a recordset with.
		protected internal void a(lF dt, yWH rq)
		{
			R(dt, rq);

			string outputItem = dt.sw("outputitem");
			if (Hu.Fo(outputItem) || !outputItem.Equals("earnings"))
			{
				// Employee columns first, then the earnings columns without emitting rows. dx()
				// then emits the single combined row.
				Q(dt, rq);
				Q(dt, rq, false);
				dt.dx();
			}
			else
			{
				Q(dt, rq, true);
			}
		}


		/// <summary>
		/// Fills the employee columns of the current row from the response. Numeric codes map back
		/// to the same names that m() accepts, without their prefixes. A code outside the listed
		/// cases leaves that column unset.
		/// </summary>
		private void Q(lF tr, yWH rs)
		{
			tr.su("accountnumber", rs.i());

			if (!Hu.Fo(rs.c()))
			{
				tr.su("name", rs.c());
			}

			tr.su("salutation", rs.oh("Salutation"));
			tr.su("firstname", rs.oh("FirstName"));
			tr.su("middleinitial", rs.oh("MiddleInitial"));
			tr.su("lastname", rs.oh("LastName"));
			tr.su("jobtitle", rs.oh("JobTitle"));
			// Fills the address-like block for the empty prefix, the counterpart of R() in m().
			p(tr, "", rs.h());
			tr.su("alternatephone", rs.R());
			tr.su("email", rs.f());

			switch (rs.Q())
			{
				case 0:
					tr.su("employeetype", "Unspecified");
					break;
				case 1:
					tr.su("employeetype", "Regular");
					break;
				case 2:
					tr.su("employeetype", "Officer");
					break;
				case 3:
					tr.su("employeetype", "Statutory");
					break;
				case 4:
					tr.su("employeetype", "Owner");
					break;
			}

			switch (rs.O())
			{
				case 0:
					tr.su("gender", "Unspecified");
					break;
				case 1:
					tr.su("gender", "Male");
					break;
				case 2:
					tr.su("gender", "Female");
					break;
			}

			if (!Hu.Fo(rs.g()))
			{
				tr.su("hireddate", rs.g());
			}

			tr.su("isactive", rs.Z().ToString());
			tr.su("notes", rs.hi());

			switch (rs.hh())
			{
				case 0:
					tr.su("payperiod", "NotSet");
					break;
				case 1:
					tr.su("payperiod", "Daily");
					break;
				case 2:
					tr.su("payperiod", "Weekly");
					break;
				case 3:
					tr.su("payperiod", "Biweekly");
					break;
				case 4:
					tr.su("payperiod", "Semimonthly");
					break;
				case 5:
					tr.su("payperiod", "Monthly");
					break;
				case 6:
					tr.su("payperiod", "Quarterly");
					break;
				case 7:
					tr.su("payperiod", "Yearly");
					break;
			}

			tr.su("payrollclassid", rs.hR());
			tr.su("payrollclassname", rs.hK());
			tr.su("phone", rs.hD());
			tr.su("ssn", rs.hP());
			tr.su("id", rs.hU());

			if (!Hu.Fo(rs.hA()))
			{
				tr.su("releaseddate", rs.hA());
			}

			tr.su("printas", rs.oh("PrintAs"));
			tr.su("mobilephone", rs.oh("Mobile"));
			tr.su("pager", rs.oh("Pager"));
			tr.su("pagerpin", rs.oh("PagerPIN"));
			tr.su("fax", rs.oh("Fax"));

			if (!Hu.Fo(rs.oh("BirthDate")))
			{
				tr.su("birthdate", rs.oh("BirthDate"));
			}

			switch (rs.hb())
			{
				case 0:
					tr.su("timedataforpaychecks", "NotSet");
					break;
				case 1:
					tr.su("timedataforpaychecks", "UseTimeData");
					break;
				case 2:
					tr.su("timedataforpaychecks", "DoNotUseTimeData");
					break;
			}

			if (!Hu.Fo(rs.oh("TimeCreated")))
			{
				tr.su("timecreated", rs.oh("TimeCreated"));
			}

			if (!Hu.Fo(rs.oh("TimeModified")))
			{
				tr.su("timemodified", rs.oh("TimeModified"));
			}

			tr.su("editsequence", rs.oh("EditSequence"));

			// An accrual period code of 0 becomes an empty string, not "NotSet", so the value can
			// be written back unchanged without matching a period.
			if (rs.hf() == 0)
			{
				tr.su("sicktimeaccrualperiod", "");
			}
			else if (rs.hf() == 1)
			{
				tr.su("sicktimeaccrualperiod", "BeginningOfYear");
			}
			else if (rs.hf() == 2)
			{
				tr.su("sicktimeaccrualperiod", "EveryHourOnPaycheck");
			}
			else if (rs.hf() == 3)
			{
				tr.su("sicktimeaccrualperiod", "EveryPaycheck");
			}

			tr.su("sicktimeaccrued", rs.hQ());
			tr.su("sicktimeavailable", rs.hL());
			tr.su("sicktimeused", rs.hj());
			tr.su("sicktimemaximum", rs.hO());

			if (!Hu.Fo(rs.hc()))
			{
				tr.su("sicktimeaccrualstartdate", rs.hc());
			}

			// The yearly reset flags are always written as lowercase "true"/"false", matching the
			// values the input columns list.
			tr.su("sicktimeyearlyreset", rs.hT() ? "true" : "false");

			if (rs.hs() == 0)
			{
				tr.su("vacationtimeaccrualperiod", "");
			}
			else if (rs.hs() == 1)
			{
				tr.su("vacationtimeaccrualperiod", "BeginningOfYear");
			}
			else if (rs.hs() == 2)
			{
				tr.su("vacationtimeaccrualperiod", "EveryHourOnPaycheck");
			}
			else if (rs.hs() == 3)
			{
				tr.su("vacationtimeaccrualperiod", "EveryPaycheck");
			}

			tr.su("vacationtimeaccrued", rs.hM());
			tr.su("vacationtimeavailable", rs.hv());
			tr.su("vacationtimeused", rs.hx());
			tr.su("vacationtimemaximum", rs.hg());

			if (!Hu.Fo(rs.hN()))
			{
				tr.su("vacationtimeaccrualstartdate", rs.hN());
			}

			tr.su("vacationtimeyearlyreset", rs.hE() ? "true" : "false");

			// f here is a different overload that takes the raw response text from rs.hY(); its
			// effect on the row is not shown.
			f(tr, rs.hY());
		}


		/// <summary>
		/// Writes the "#" earnings columns for each entry. Each entry's index is its position, and
		/// this is the value that update requests must pass back as earningsid.
		/// </summary>
		private void Q(lF tr, yWH rs, bool ea)
		{
			int iCnt = rs.U();
			for (int ii = 0; ii < iCnt; ii++)
			{
				tr.su("earningsid#", ii.ToString());
				tr.su("earningsrate#", rs.f(ii));
				tr.su("earningsratepercent#", rs.J(ii));
				tr.su("earningswageid#", rs.e(ii));
				tr.su("earningswagename#", rs.p(ii));

				// In earnings mode each entry becomes its own row: the employee columns are added
				// after the entry's values, and dx() emits the row before the next entry.
				if (ea)
				{
					Q(tr, rs);
					tr.dx();
				}
			}
		}


		// Log the qbXML sent to QuickBooks.
		protected internal void t(lF dt, yWH rq)
		{
			// Open the log file if specified, and log QBXML regardless of verbosity.
			string logFile = dt.sw("logfile");
			if (!Hu.Fo(logFile))
			{
				string logdata = "";

				// The label depends on the mode: 1 logs as an update and 0 as an add. Any other
				// mode logs only the class name, without the XML.
				if (dM() == 1)
				{
					logdata += "Update request:\r\n" + rq.hw() + "\r\n";
				}
				else if (dM() == 0)
				{
					logdata += "Add request:\r\n" + rq.hw() + "\r\n";
				}
				else
				{
					logdata += Hu.Qn(this) + " request sent\r\n";
				}

				// Log level 2 is passed explicitly, so the entry is written whenever a log file is
				// named, whatever the verbosity.
				iA.p(logFile).c(2, "\r\n" + logdata);
			}
		}


		// Log the qbXML received back from QuickBooks.
		protected internal void R(lF dt, yWH rq)
		{
			// Open the log file if specified, and log QBXML regardless of verbosity.
			string logFile = dt.sw("logfile");
			if (!Hu.Fo(logFile))
			{
				// Logs the raw response text; this runs at the start of a() before any row is
				// built.
				iA.p(logFile).c(2,
					"\r\nResponse:\r\n" + rq.hY());
			}
		}

	}
}
