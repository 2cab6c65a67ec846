using System;
using System.Windows.Forms;
using System.Data.Common;
using Microsoft.VisualBasic;
using System.Globalization;

using CultureInfo = System.Globalization.CultureInfo;


namespace rqo150v
{
	class QBEmployeeBuilder : QBBuilderBase
	{
		// Static should return columns actually supported by the corresponding query.
		public static string OutputInfo =
			  "<output name='accountnumber'"
				+ " desc='The account number for this employee.'/>"

			  + "<output name='name'"
				+ " desc='The name of the employee.'/>"

			  + QBBuilderBase.PrefixedAddressOutputInfo("","Employee")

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

			  + QBBuilderBase.CustomFieldOutputInfo;


		protected internal override string EntityInputInfo()
		{
			string result;
			result =
				  "<input name='accountnumber'"
					+ " desc='The account number for this employee.'/>"

					+ QBBuilderBase.PrefixedAddressInputInfo("", "Employee")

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

					+ (this.Mode() == BuilderMode.Update ? "<input name='earningsbehavior#'"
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
		/// Builds the pay earnings entries of the request. In update mode (Mode() == 1) each entry
		/// carries an earningsbehavior of ADD, DELETE or UPDATE and addresses an existing entry by
		/// index. In add mode (Mode() == 0) the earnings list is rebuilt from scratch.
		/// </summary>
		private void SetEarnings(IScriptContext dt, QBEmployeeComponent rq)
		{
			// 1. Lets see how many earnings entries the user has defined.
			int iCnt = 0;
			if (Mode() == BuilderMode.Update)
			{
				// In update mode the number of earningsbehavior values sets how many entries are
				// processed, so an entry without a behavior is never reached.
				iCnt = dt.GetInputCount("earningsbehavior");
			}
			else if (Mode() == BuilderMode.Add)
			{
				// In add mode an entry may name its wage by name, by id or by both, so the longer
				// of the two lists sets the count. For example, 2 wage names and 3 wage ids give 3
				// entries.
				int iwagenamecount = dt.GetInputCount("earningswagename");
				int iwageidcount = dt.GetInputCount("earningswageid");
				iCnt = (iwagenamecount > iwageidcount) ? iwagenamecount : iwageidcount;

				// Earnings already on the request are dropped before the loop, so entries are
				// appended from index 0 and the entry order matches the input order.
				rq.ClearEarnings(); // need to clear earnings out
			}

			// The ids (the positions as read) of the entries, kept in step with the edits below.
			System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
			for (int n = 0; n < rq.GetEarningCount(); n++)
			{
				ids.Add(n.ToString());
			}

			// 2. Loop through the corresponding fields and call the Employeerq method.
			for (int ii = 0; ii < iCnt; ii++)
			{
				string earningsid = dt.GetInputAt("earningsid", ii);
				string earningswagename = dt.GetInputAt("earningswagename", ii);
				string earningswageid = dt.GetInputAt("earningswageid", ii);
				string earningsratepercent = dt.GetInputAt("earningsratepercent", ii);
				string earningsrate = dt.GetInputAt("earningsrate", ii);
				string earningsbehavior = dt.GetInputAt("earningsbehavior", ii);

				// The entry index defaults to the loop position. ADD replaces it with the index of
				// the newly appended entry, and UPDATE or DELETE replace it with the index of the
				// entry of that earningsid.
				int ieid = ii;
				if (Mode() == BuilderMode.Update)
				{
					// In update mode every entry needs a behavior. Without one the intended
					// operation cannot be told, so the whole request is rejected.
					if (InputHelper.IsEmpty(earningsbehavior))
					{
						throw new QBOperationException(
							"The earningsbehavior must be specified for Update earnings.");
					}

					// The new entry's index is taken before appending, so it equals the prior
					// count. For example, with 2 existing entries the new one gets index 2.
					// Reversing these two calls would make the index point one past the new entry.
					if (earningsbehavior.ToUpper().Equals("ADD"))
					{
						ieid = rq.GetEarningCount();
						rq.AppendEarning();
						ids.Add(null);
					}
					else if (!InputHelper.IsEmpty(earningsid))
					{
						// Only the ids of the entries as read that are still there are accepted.
						// With 3 entries, ids 0 to 2 pass and 3 is rejected.
						ieid = Find(ids.Count, n => ids[n], earningsid);
						if (ieid < 0)
						{
							throw new QBOperationException("The earningsid " + earningsid +
								" is not a proper id.");
						}
					}
					else
					{
						throw new QBOperationException("The earningsid must be specified to update or" +
							" delete earnings items.");
					}

					// A deleted entry must not receive rate or wage values, so the rest of the
					// loop body is skipped.
					if (earningsbehavior.ToUpper().Equals("DELETE"))
					{
						rq.RemoveEarning(ieid);
						ids.RemoveAt(ieid);
						continue;
					}
				}
				else if (Mode() == BuilderMode.Add)
				{
					// An added entry with neither a wage name nor a wage id would have no wage
					// reference, so it is rejected before an entry is appended.
					if (InputHelper.IsEmpty(earningswagename) && InputHelper.IsEmpty(earningswageid))
					{
						throw new QBOperationException(
							"Either the earningswagename or the earningswageid " +
							"must be provided.");
					}
					rq.AppendEarning();
				}

				// Rate, percent, wage id and wage name are each set only when given. In update
				// mode an omitted value leaves the existing one untouched.
				if (IsGiven(earningsrate))
				{
					rq.SetEarningRate(ieid, earningsrate);
				}

				if (IsGiven(earningsratepercent))
				{
					rq.SetEarningRatePercent(ieid, earningsratepercent);
				}

				if (!InputHelper.IsEmpty(earningswageid))
				{
					rq.SetEarningWageId(ieid, earningswageid);
				}

				if (!InputHelper.IsEmpty(earningswagename))
				{
					rq.SetEarningWageName(ieid, earningswagename);
				}
			}

			// If update entries were given and every earnings entry ends up deleted, the request
			// carries an explicit clear flag. An empty earnings list alone would not express
			// "remove all".
			if (Mode() == BuilderMode.Update && iCnt > 0 && rq.GetEarningCount() == 0)
			{
				rq.Option("ClearEarningsFlag=True");
			}
		}


		/// <summary>
		/// Copies the employee columns of the input row into the request. Optional text fields are
		/// sent only when p() accepts them. The earnings entries are handled last by f().
		/// </summary>
		protected internal void SetFields(IScriptContext dt, QBEmployeeComponent rq)
		{
			// The name is checked with InputHelper.IsEmpty rather than p(), unlike most fields that follow.
			if (!InputHelper.IsEmpty(dt.GetInput("name")))
			{
				rq.SetName(dt.GetInput("name"));
			}

			if (IsGiven(dt.GetInput("accountnumber")))
			{
				rq.SetAccountNumber(dt.GetInput("accountnumber"));
			}

			// The address-like block for the empty prefix is built by the shared helper R, from
			// the request's current value for that block.
			rq.SetAddress(MergeAddress(dt, "", rq.GetAddress()));

			if (IsGiven(dt.GetInput("alternatephone")))
			{
				rq.SetAlternatePhone(dt.GetInput("alternatephone"));
			}

			if (IsGiven(dt.GetInput("email")))
			{
				rq.SetEmail(dt.GetInput("email"));
			}

			// These fields are set through generic "Name=Value" properties rather than dedicated
			// setters. The names must match the ones read back in Q, such as "Salutation" and
			// "FirstName".
			if (IsGiven(dt.GetInput("salutation")))
			{
				rq.Option("Salutation=" + dt.GetInput("salutation"));
			}

			if (IsGiven(dt.GetInput("firstname")))
			{
				rq.Option("FirstName=" + dt.GetInput("firstname"));
			}

			if (IsGiven(dt.GetInput("middleinitial")))
			{
				rq.Option("MiddleInitial=" + dt.GetInput("middleinitial"));
			}

			if (IsGiven(dt.GetInput("lastname")))
			{
				rq.Option("LastName=" + dt.GetInput("lastname"));
			}

			if (IsGiven(dt.GetInput("jobtitle")))
			{
				rq.Option("JobTitle=" + dt.GetInput("jobtitle"));
			}

			// Matching ignores case, since the value is lowercased first, and accepts both the
			// plain name and the "et"-prefixed name. For example, "Regular" and "etRegular" both
			// map to 1. Any other text rejects the request.
			if (!InputHelper.IsEmpty(dt.GetInput("employeetype")))
			{
				string smyValue = dt.GetInput("employeetype").ToLower();

				if (smyValue.Equals("unspecified"))
				{
					rq.SetEmployeeType(0);
				}
				else if (smyValue.Equals("regular"))
				{
					rq.SetEmployeeType(1);
				}
				else if (smyValue.Equals("officer"))
				{
					rq.SetEmployeeType(2);
				}
				else if (smyValue.Equals("statutory"))
				{
					rq.SetEmployeeType(3);
				}
				else if (smyValue.Equals("owner"))
				{
					rq.SetEmployeeType(4);
				}
				else if (smyValue.Equals("etunspecified"))
				{
					rq.SetEmployeeType(0);
				}
				else if (smyValue.Equals("etregular"))
				{
					rq.SetEmployeeType(1);
				}
				else if (smyValue.Equals("etofficer"))
				{
					rq.SetEmployeeType(2);
				}
				else if (smyValue.Equals("etstatutory"))
				{
					rq.SetEmployeeType(3);
				}
				else if (smyValue.Equals("etowner"))
				{
					rq.SetEmployeeType(4);
				}
				else
				{
					throw new QBOperationException("Unknown EmployeeType.  " +
						"Please set one of the following: Unspecified, Regular," +
						" Officer, Statutory, Owner.");
				}
			}

			// Same scheme as the employee type: plain or "g"-prefixed names, any case, mapped to 0
			// to 2. Anything else is an error.
			if (!InputHelper.IsEmpty(dt.GetInput("gender")))
			{
				string smyValue = dt.GetInput("gender").ToLower();

				if (smyValue.Equals("unspecified"))
				{
					rq.SetGender(0);
				}
				else if (smyValue.Equals("male"))
				{
					rq.SetGender(1);
				}
				else if (smyValue.Equals("female"))
				{
					rq.SetGender(2);
				}
				else if (smyValue.Equals("gunspecified"))
				{
					rq.SetGender(0);
				}
				else if (smyValue.Equals("gmale"))
				{
					rq.SetGender(1);
				}
				else if (smyValue.Equals("gfemale"))
				{
					rq.SetGender(2);
				}
				else
				{
					throw new QBOperationException("Unknown Gender.  Please set one of the" +
						" following: Unspecified, Male, Female.");
				}
			}

			// Dates go through n() before being set. Birth date also goes through n(), although it
			// is sent as a generic property.
			if (IsGiven(dt.GetInput("hireddate")))
			{
				rq.SetHiredDate(FormatDate(dt.GetInput("hireddate")));
			}

			// isactive is converted to a boolean by TextConverter.IsTrue whenever it is non-empty, even where p()
			// would skip it.
			if (!InputHelper.IsEmpty(dt.GetInput("isactive")))
			{
				rq.SetIsActive(TextConverter.IsTrue(dt.GetInput("isactive")));
			}

			if (IsGiven(dt.GetInput("notes")))
			{
				rq.SetNotes(dt.GetInput("notes"));
			}

			// Plain or "pp"-prefixed period names, any case, map to 1 to 7. For example,
			// "biweekly" and "ppBiweekly" both map to 3. The read side maps 0 back to "NotSet",
			// which is not accepted here.
			if (!InputHelper.IsEmpty(dt.GetInput("payperiod")))
			{
				string smyValue = dt.GetInput("payperiod").ToLower();

				if (smyValue.Equals("daily"))
				{
					rq.SetPayPeriod(1);
				}
				else if (smyValue.Equals("weekly"))
				{
					rq.SetPayPeriod(2);
				}
				else if (smyValue.Equals("biweekly"))
				{
					rq.SetPayPeriod(3);
				}
				else if (smyValue.Equals("semimonthly"))
				{
					rq.SetPayPeriod(4);
				}
				else if (smyValue.Equals("monthly"))
				{
					rq.SetPayPeriod(5);
				}
				else if (smyValue.Equals("quarterly"))
				{
					rq.SetPayPeriod(6);
				}
				else if (smyValue.Equals("yearly"))
				{
					rq.SetPayPeriod(7);
				}
				else if (smyValue.Equals("ppdaily"))
				{
					rq.SetPayPeriod(1);
				}
				else if (smyValue.Equals("ppweekly"))
				{
					rq.SetPayPeriod(2);
				}
				else if (smyValue.Equals("ppbiweekly"))
				{
					rq.SetPayPeriod(3);
				}
				else if (smyValue.Equals("ppsemimonthly"))
				{
					rq.SetPayPeriod(4);
				}
				else if (smyValue.Equals("ppmonthly"))
				{
					rq.SetPayPeriod(5);
				}
				else if (smyValue.Equals("ppquarterly"))
				{
					rq.SetPayPeriod(6);
				}
				else if (smyValue.Equals("ppyearly"))
				{
					rq.SetPayPeriod(7);
				}
				else
				{
					throw new QBOperationException("Unknown PayPeriod.  " +
						"Please set one of the following: Daily, Weekly, Biweekly," +
						" Semimonthly, Monthly, Quarterly, Yearly.");
				}
			}

			if (IsGiven(dt.GetInput("payrollclassid")))
			{
				rq.SetPayrollClassId(dt.GetInput("payrollclassid"));
			}

			if (IsGiven(dt.GetInput("payrollclassname")))
			{
				rq.SetPayrollClassName(dt.GetInput("payrollclassname"));
			}

			if (IsGiven(dt.GetInput("phone")))
			{
				rq.SetPhone(dt.GetInput("phone"));
			}

			if (IsGiven(dt.GetInput("releaseddate")))
			{
				rq.SetReleasedDate(FormatDate(dt.GetInput("releaseddate")));
			}

			if (IsGiven(dt.GetInput("ssn")))
			{
				rq.SetSSN(dt.GetInput("ssn"));
			}

			if (IsGiven(dt.GetInput("printas")))
			{
				rq.Option("PrintAs=" + dt.GetInput("printas"));
			}

			if (IsGiven(dt.GetInput("mobilephone")))
			{
				rq.Option("Mobile=" + dt.GetInput("mobilephone"));
			}

			if (IsGiven(dt.GetInput("pager")))
			{
				rq.Option("Pager=" + dt.GetInput("pager"));
			}

			if (IsGiven(dt.GetInput("pagerpin")))
			{
				rq.Option("PagerPIN=" + dt.GetInput("pagerpin"));
			}

			if (IsGiven(dt.GetInput("fax")))
			{
				rq.Option("Fax=" + dt.GetInput("fax"));
			}

			if (IsGiven(dt.GetInput("birthdate")))
			{
				rq.Option("BirthDate=" + FormatDate(dt.GetInput("birthdate")));
			}


			// Plain or "td"-prefixed names, any case, map to 1 or 2. Unknown text rejects the
			// request.
			if (!InputHelper.IsEmpty(dt.GetInput("timedataforpaychecks")))
			{
				string smyValue = dt.GetInput("timedataforpaychecks").ToLower();

				if (smyValue.Equals("usetimedata"))
				{
					rq.SetUseTimeDataToCreatePaychecks(1);
				}
				else if (smyValue.Equals("donotusetimedata"))
				{
					rq.SetUseTimeDataToCreatePaychecks(2);
				}
				else if (smyValue.Equals("tdusetimedata"))
				{
					rq.SetUseTimeDataToCreatePaychecks(1);
				}
				else if (smyValue.Equals("tddonotusetimedata"))
				{
					rq.SetUseTimeDataToCreatePaychecks(2);
				}
				else
				{
					throw new QBOperationException("Unknown TimeDataForPaychecks.  Please set one of" +
						" the following: UseTimeData, DoNotUseTimeData.");
				}
			}

			// The sick time block is filled only if at least one of these six fields is present.
			// The yearly reset flag is read inside the block, so a reset value given on its own is
			// not sent.
			if (IsGiven(dt.GetInput("sicktimeaccrualperiod")) ||
				IsGiven(dt.GetInput("sicktimeaccrualstartdate")) ||
				IsGiven(dt.GetInput("sicktimeaccrued")) ||
				IsGiven(dt.GetInput("sicktimemaximum")) ||
				IsGiven(dt.GetInput("sicktimeavailable")) ||
				IsGiven(dt.GetInput("sicktimeused"))
				)
			{
				string smyValue = dt.GetInput("sicktimeaccrualperiod");

				if (!InputHelper.IsEmpty(smyValue))
				{
					// The accrual period comparison is exact and case-sensitive, unlike the enums
					// above. A value other than these three sets nothing and raises no error.
					if (smyValue.Equals("BeginningOfYear"))
					{
						rq.SetSickAccrualPeriod(1);
					}
					else if (smyValue.Equals("EveryHourOnPaycheck"))
					{
						rq.SetSickAccrualPeriod(2);
					}
					else if (smyValue.Equals("EveryPaycheck"))
					{
						rq.SetSickAccrualPeriod(3);
					}
				}

				if (IsGiven(dt.GetInput("sicktimeaccrualstartdate")))
				{
					rq.SetSickAccrualStartDate(FormatDate(dt.GetInput("sicktimeaccrualstartdate")));
				}
				if (IsGiven(dt.GetInput("sicktimeaccrued")))
				{
					rq.SetSickHoursAccrued(dt.GetInput("sicktimeaccrued"));
				}

				if (IsGiven(dt.GetInput("sicktimemaximum")))
				{
					rq.SetSickMaximumHours(dt.GetInput("sicktimemaximum"));
				}

				if (IsGiven(dt.GetInput("sicktimeavailable")))
				{
					rq.SetSickHoursAvailable(dt.GetInput("sicktimeavailable"));
				}

				if (IsGiven(dt.GetInput("sicktimeused")))
				{
					rq.SetSickHoursUsed(dt.GetInput("sicktimeused"));
				}

				string sickflag = dt.GetInput("sicktimeyearlyreset");
				if (!InputHelper.IsEmpty(sickflag))
				{
					rq.SetSickIsResettingHoursEachNewYear(TextConverter.IsTrue(sickflag));
				}

			}

			// Same rule as the sick time block: the vacation yearly reset flag is sent only
			// alongside one of these six fields.
			if (IsGiven(dt.GetInput("vacationtimeaccrualperiod")) ||
				IsGiven(dt.GetInput("vacationtimeaccrualstartdate")) ||
				IsGiven(dt.GetInput("vacationtimeaccrued")) ||
				IsGiven(dt.GetInput("vacationtimemaximum")) ||
				IsGiven(dt.GetInput("vacationtimeavailable")) ||
				IsGiven(dt.GetInput("vacationtimeused"))
				)
			{
				string smyValue = dt.GetInput("vacationtimeaccrualperiod");

				if (!InputHelper.IsEmpty(smyValue))
				{
					// Exact, case-sensitive match. Other values are silently ignored.
					if (smyValue.Equals("BeginningOfYear"))
					{
						rq.SetVacationAccrualPeriod(1);
					}
					else if (smyValue.Equals("EveryHourOnPaycheck"))
					{
						rq.SetVacationAccrualPeriod(2);
					}
					else if (smyValue.Equals("EveryPaycheck"))
					{
						rq.SetVacationAccrualPeriod(3);
					}
				}

				if (IsGiven(dt.GetInput("vacationtimeaccrualstartdate")))
				{
					rq.SetVacationAccrualStartDate(FormatDate(dt.GetInput("vacationtimeaccrualstartdate")));
				}

				if (IsGiven(dt.GetInput("vacationtimeaccrued")))
				{
					rq.SetVacationHoursAccrued(dt.GetInput("vacationtimeaccrued"));
				}

				if (IsGiven(dt.GetInput("vacationtimemaximum")))
				{
					rq.SetVacationMaximumHours(dt.GetInput("vacationtimemaximum"));
				}

				if (IsGiven(dt.GetInput("vacationtimeavailable")))
				{
					rq.SetVacationHoursAvailable(dt.GetInput("vacationtimeavailable"));
				}

				if (IsGiven(dt.GetInput("vacationtimeused")))
				{
					rq.@or(dt.GetInput("vacationtimeused"));
				}

				string vacationflag = dt.GetInput("vacationtimeyearlyreset");
				if (!InputHelper.IsEmpty(vacationflag))
				{
					rq.SetVacationIsResettingHoursEachNewYear(TextConverter.IsTrue(vacationflag));
				}
			}

			// Earnings run last, after all employee fields are on the request.
			SetEarnings(dt, rq);
		}


		/// <summary>
		/// Adds custom fields given as parallel customfield_name and customfield_value lists. A
		/// missing value is sent as an empty string, and an entry with an empty name is skipped.
		/// </summary>
		protected internal void SetCustomFields(IScriptContext dt, QBEmployeeComponent rq)
		{
			// Handle custom fields.
			int customCount = dt.GetInputCount("customfield_name");
			bool useroptions = false;

			if (customCount > 0)
			{
				// rq.oZ is called with the request's id before any custom field is written, and
				// again afterwards only if at least one field was actually added.
				rq.Read(rq.GetId());
			}

			for (int ii = 0; ii < customCount; ii++)
			{
				string cfName = dt.GetInputAt("customfield_name", ii);
				if (!InputHelper.IsEmpty(cfName))
				{
					string cfValue = dt.GetInputAt("customfield_value", ii);
					cfValue = (cfValue == null ? "" : cfValue);
					rq.SetCustomField(cfName, cfValue);
					useroptions = true;
				}
			}

			if (useroptions)
			{
				rq.Read(rq.GetId());
			}
		}


		// Process the response retrieved by the provider
		// into rows that the driver can build a recordset with.
		protected internal void ReturnResult(IScriptContext dt, QBEmployeeComponent rq)
		{
			LogResponse(dt, rq);

			string outputItem = dt.GetInput("outputitem");
			if (InputHelper.IsEmpty(outputItem) || !outputItem.Equals("earnings"))
			{
				// Employee columns first, then the earnings columns without emitting rows. EmitRow()
				// then emits the single combined row.
				WriteEmployee(dt, rq);
				WriteEarnings(dt, rq, false);
				dt.EmitRow();
			}
			else
			{
				WriteEarnings(dt, rq, true);
			}
		}


		/// <summary>
		/// Fills the employee columns of the current row from the response. Numeric codes map back
		/// to the same names that m() accepts, without their prefixes. A code outside the listed
		/// cases leaves that column unset.
		/// </summary>
		private void WriteEmployee(IScriptContext tr, QBEmployeeComponent rs)
		{
			tr.SetOutput("accountnumber", rs.GetAccountNumber());

			if (!InputHelper.IsEmpty(rs.GetName()))
			{
				tr.SetOutput("name", rs.GetName());
			}

			tr.SetOutput("salutation", rs.Option("Salutation"));
			tr.SetOutput("firstname", rs.Option("FirstName"));
			tr.SetOutput("middleinitial", rs.Option("MiddleInitial"));
			tr.SetOutput("lastname", rs.Option("LastName"));
			tr.SetOutput("jobtitle", rs.Option("JobTitle"));
			// Fills the address-like block for the empty prefix, the counterpart of R() in m().
			WriteAddress(tr, "", rs.GetAddress());
			tr.SetOutput("alternatephone", rs.GetAlternatePhone());
			tr.SetOutput("email", rs.GetEmail());

			switch (rs.GetEmployeeType())
			{
				case 0:
					tr.SetOutput("employeetype", "Unspecified");
					break;
				case 1:
					tr.SetOutput("employeetype", "Regular");
					break;
				case 2:
					tr.SetOutput("employeetype", "Officer");
					break;
				case 3:
					tr.SetOutput("employeetype", "Statutory");
					break;
				case 4:
					tr.SetOutput("employeetype", "Owner");
					break;
			}

			switch (rs.GetGender())
			{
				case 0:
					tr.SetOutput("gender", "Unspecified");
					break;
				case 1:
					tr.SetOutput("gender", "Male");
					break;
				case 2:
					tr.SetOutput("gender", "Female");
					break;
			}

			if (!InputHelper.IsEmpty(rs.GetHiredDate()))
			{
				tr.SetOutput("hireddate", rs.GetHiredDate());
			}

			tr.SetOutput("isactive", rs.GetIsActive().ToString());
			tr.SetOutput("notes", rs.GetNotes());

			switch (rs.GetPayPeriod())
			{
				case 0:
					tr.SetOutput("payperiod", "NotSet");
					break;
				case 1:
					tr.SetOutput("payperiod", "Daily");
					break;
				case 2:
					tr.SetOutput("payperiod", "Weekly");
					break;
				case 3:
					tr.SetOutput("payperiod", "Biweekly");
					break;
				case 4:
					tr.SetOutput("payperiod", "Semimonthly");
					break;
				case 5:
					tr.SetOutput("payperiod", "Monthly");
					break;
				case 6:
					tr.SetOutput("payperiod", "Quarterly");
					break;
				case 7:
					tr.SetOutput("payperiod", "Yearly");
					break;
			}

			tr.SetOutput("payrollclassid", rs.GetPayrollClassId());
			tr.SetOutput("payrollclassname", rs.GetPayrollClassName());
			tr.SetOutput("phone", rs.GetPhone());
			tr.SetOutput("ssn", rs.GetSSN());
			tr.SetOutput("id", rs.GetId());

			if (!InputHelper.IsEmpty(rs.GetReleasedDate()))
			{
				tr.SetOutput("releaseddate", rs.GetReleasedDate());
			}

			tr.SetOutput("printas", rs.Option("PrintAs"));
			tr.SetOutput("mobilephone", rs.Option("Mobile"));
			tr.SetOutput("pager", rs.Option("Pager"));
			tr.SetOutput("pagerpin", rs.Option("PagerPIN"));
			tr.SetOutput("fax", rs.Option("Fax"));

			if (!InputHelper.IsEmpty(rs.Option("BirthDate")))
			{
				tr.SetOutput("birthdate", rs.Option("BirthDate"));
			}

			switch (rs.GetUseTimeDataToCreatePaychecks())
			{
				case 0:
					tr.SetOutput("timedataforpaychecks", "NotSet");
					break;
				case 1:
					tr.SetOutput("timedataforpaychecks", "UseTimeData");
					break;
				case 2:
					tr.SetOutput("timedataforpaychecks", "DoNotUseTimeData");
					break;
			}

			if (!InputHelper.IsEmpty(rs.Option("TimeCreated")))
			{
				tr.SetOutput("timecreated", rs.Option("TimeCreated"));
			}

			if (!InputHelper.IsEmpty(rs.Option("TimeModified")))
			{
				tr.SetOutput("timemodified", rs.Option("TimeModified"));
			}

			tr.SetOutput("editsequence", rs.Option("EditSequence"));

			// An accrual period code of 0 becomes an empty string, not "NotSet", so the value can
			// be written back unchanged without matching a period.
			if (rs.GetSickAccrualPeriod() == 0)
			{
				tr.SetOutput("sicktimeaccrualperiod", "");
			}
			else if (rs.GetSickAccrualPeriod() == 1)
			{
				tr.SetOutput("sicktimeaccrualperiod", "BeginningOfYear");
			}
			else if (rs.GetSickAccrualPeriod() == 2)
			{
				tr.SetOutput("sicktimeaccrualperiod", "EveryHourOnPaycheck");
			}
			else if (rs.GetSickAccrualPeriod() == 3)
			{
				tr.SetOutput("sicktimeaccrualperiod", "EveryPaycheck");
			}

			tr.SetOutput("sicktimeaccrued", rs.GetSickHoursAccrued());
			tr.SetOutput("sicktimeavailable", rs.GetSickHoursAvailable());
			tr.SetOutput("sicktimeused", rs.GetSickHoursUsed());
			tr.SetOutput("sicktimemaximum", rs.GetSickMaximumHours());

			if (!InputHelper.IsEmpty(rs.GetSickAccrualStartDate()))
			{
				tr.SetOutput("sicktimeaccrualstartdate", rs.GetSickAccrualStartDate());
			}

			// The yearly reset flags are always written as lowercase "true"/"false", matching the
			// values the input columns list.
			tr.SetOutput("sicktimeyearlyreset", rs.GetSickIsResettingHoursEachNewYear() ? "true" : "false");

			if (rs.GetVacationAccrualPeriod() == 0)
			{
				tr.SetOutput("vacationtimeaccrualperiod", "");
			}
			else if (rs.GetVacationAccrualPeriod() == 1)
			{
				tr.SetOutput("vacationtimeaccrualperiod", "BeginningOfYear");
			}
			else if (rs.GetVacationAccrualPeriod() == 2)
			{
				tr.SetOutput("vacationtimeaccrualperiod", "EveryHourOnPaycheck");
			}
			else if (rs.GetVacationAccrualPeriod() == 3)
			{
				tr.SetOutput("vacationtimeaccrualperiod", "EveryPaycheck");
			}

			tr.SetOutput("vacationtimeaccrued", rs.GetVacationHoursAccrued());
			tr.SetOutput("vacationtimeavailable", rs.GetVacationHoursAvailable());
			tr.SetOutput("vacationtimeused", rs.GetVacationHoursUsed());
			tr.SetOutput("vacationtimemaximum", rs.GetVacationMaximumHours());

			if (!InputHelper.IsEmpty(rs.GetVacationAccrualStartDate()))
			{
				tr.SetOutput("vacationtimeaccrualstartdate", rs.GetVacationAccrualStartDate());
			}

			tr.SetOutput("vacationtimeyearlyreset", rs.GetVacationIsResettingHoursEachNewYear() ? "true" : "false");

			// f here is a different overload that takes the raw response text from rs.hY(); its
			// effect on the row is not shown.
			WriteCustomFields(tr, rs.GetResponse());
		}


		/// <summary>
		/// Writes the "#" earnings columns for each entry. Each entry's index is its position, and
		/// this is the value that update requests must pass back as earningsid.
		/// </summary>
		private void WriteEarnings(IScriptContext tr, QBEmployeeComponent rs, bool ea)
		{
			int iCnt = rs.GetEarningCount();
			for (int ii = 0; ii < iCnt; ii++)
			{
				tr.SetOutput("earningsid#", ii.ToString());
				tr.SetOutput("earningsrate#", rs.GetEarningRate(ii));
				tr.SetOutput("earningsratepercent#", rs.GetEarningRatePercent(ii));
				tr.SetOutput("earningswageid#", rs.GetEarningWageId(ii));
				tr.SetOutput("earningswagename#", rs.GetEarningWageName(ii));

				// In earnings mode each entry becomes its own row: the employee columns are added
				// after the entry's values, and EmitRow() emits the row before the next entry.
				if (ea)
				{
					WriteEmployee(tr, rs);
					tr.EmitRow();
				}
			}
		}


		// Log the qbXML sent to QuickBooks.
		protected internal void LogRequest(IScriptContext dt, QBEmployeeComponent rq)
		{
			// Open the log file if specified, and log QBXML regardless of verbosity.
			string logFile = dt.GetInput("logfile");
			if (!InputHelper.IsEmpty(logFile))
			{
				string logdata = "";

				// The label depends on the mode: 1 logs as an update and 0 as an add. Any other
				// mode logs only the class name, without the XML.
				if (Mode() == BuilderMode.Update)
				{
					logdata += "Update request:\r\n" + rq.GetRequestText() + "\r\n";
				}
				else if (Mode() == BuilderMode.Add)
				{
					logdata += "Add request:\r\n" + rq.GetRequestText() + "\r\n";
				}
				else
				{
					logdata += InputHelper.TypeName(this) + " request sent\r\n";
				}

				// Log level 2 is passed explicitly, so the entry is written whenever a log file is
				// named, whatever the verbosity.
				FileLog.Open(logFile).Write(2, "\r\n" + logdata);
			}
		}


		// Log the qbXML received back from QuickBooks.
		protected internal void LogResponse(IScriptContext dt, QBEmployeeComponent rq)
		{
			// Open the log file if specified, and log QBXML regardless of verbosity.
			string logFile = dt.GetInput("logfile");
			if (!InputHelper.IsEmpty(logFile))
			{
				// Logs the raw response text; this runs at the start of a() before any row is
				// built.
				FileLog.Open(logFile).Write(2,
					"\r\nResponse:\r\n" + rq.GetResponse());
			}
		}

	}
}
