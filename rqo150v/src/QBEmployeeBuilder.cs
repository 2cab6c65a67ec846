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
		private void SetEarnings(IScriptContext request, QBEmployeeComponent employee)
		{
			// 1. Lets see how many earnings entries the user has defined.
			int earningCount = 0;
			if (Mode() == BuilderMode.Update)
			{
				// In update mode the number of earningsbehavior values sets how many entries are
				// processed, so an entry without a behavior is never reached.
				earningCount = request.GetInputCount("earningsbehavior");
			}
			else if (Mode() == BuilderMode.Add)
			{
				// In add mode an entry may name its wage by name, by id or by both, so the longer
				// of the two lists sets the count. For example, 2 wage names and 3 wage ids give 3
				// entries.
				int wageNameCount = request.GetInputCount("earningswagename");
				int wageIdCount = request.GetInputCount("earningswageid");
				earningCount = (wageNameCount > wageIdCount) ? wageNameCount : wageIdCount;

				// Earnings already on the request are dropped before the loop, so entries are
				// appended from index 0 and the entry order matches the input order.
				employee.ClearEarnings(); // need to clear earnings out
			}

			// The ids (the positions as read) of the entries, kept in step with the edits below.
			System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
			for (int n = 0; n < employee.GetEarningCount(); n++)
			{
				ids.Add(n.ToString());
			}

			// 2. Loop through the corresponding fields and call the Employeerq method.
			for (int inputIndex = 0; inputIndex < earningCount; inputIndex++)
			{
				string earningsid = request.GetInputAt("earningsid", inputIndex);
				string earningswagename = request.GetInputAt("earningswagename", inputIndex);
				string earningswageid = request.GetInputAt("earningswageid", inputIndex);
				string earningsratepercent = request.GetInputAt("earningsratepercent", inputIndex);
				string earningsrate = request.GetInputAt("earningsrate", inputIndex);
				string earningsbehavior = request.GetInputAt("earningsbehavior", inputIndex);

				// The entry index defaults to the loop position. ADD replaces it with the index of
				// the newly appended entry, and UPDATE or DELETE replace it with the index of the
				// entry of that earningsid.
				int earningIndex = inputIndex;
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
						earningIndex = employee.GetEarningCount();
						employee.AppendEarning();
						ids.Add(null);
					}
					else if (!InputHelper.IsEmpty(earningsid))
					{
						// Only the ids of the entries as read that are still there are accepted.
						// With 3 entries, ids 0 to 2 pass and 3 is rejected.
						earningIndex = Find(ids.Count, n => ids[n], earningsid);
						if (earningIndex < 0)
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
						employee.RemoveEarning(earningIndex);
						ids.RemoveAt(earningIndex);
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
					employee.AppendEarning();
				}

				// Rate, percent, wage id and wage name are each set only when given. In update
				// mode an omitted value leaves the existing one untouched.
				if (IsGiven(earningsrate))
				{
					employee.SetEarningRate(earningIndex, earningsrate);
				}

				if (IsGiven(earningsratepercent))
				{
					employee.SetEarningRatePercent(earningIndex, earningsratepercent);
				}

				if (!InputHelper.IsEmpty(earningswageid))
				{
					employee.SetEarningWageId(earningIndex, earningswageid);
				}

				if (!InputHelper.IsEmpty(earningswagename))
				{
					employee.SetEarningWageName(earningIndex, earningswagename);
				}
			}

			// If update entries were given and every earnings entry ends up deleted, the request
			// carries an explicit clear flag. An empty earnings list alone would not express
			// "remove all".
			if (Mode() == BuilderMode.Update && earningCount > 0 && employee.GetEarningCount() == 0)
			{
				employee.Option("ClearEarningsFlag=True");
			}
		}


		/// <summary>
		/// Copies the employee columns of the input row into the request. Optional text fields are
		/// sent only when p() accepts them. The earnings entries are handled last by f().
		/// </summary>
		protected internal void SetFields(IScriptContext request, QBEmployeeComponent employee)
		{
			// The name is checked with InputHelper.IsEmpty rather than p(), unlike most fields that follow.
			if (!InputHelper.IsEmpty(request.GetInput("name")))
			{
				employee.SetName(request.GetInput("name"));
			}

			if (IsGiven(request.GetInput("accountnumber")))
			{
				employee.SetAccountNumber(request.GetInput("accountnumber"));
			}

			// The address-like block for the empty prefix is built by the shared helper R, from
			// the request's current value for that block.
			employee.SetAddress(MergeAddress(request, "", employee.GetAddress()));

			if (IsGiven(request.GetInput("alternatephone")))
			{
				employee.SetAlternatePhone(request.GetInput("alternatephone"));
			}

			if (IsGiven(request.GetInput("email")))
			{
				employee.SetEmail(request.GetInput("email"));
			}

			// These fields are set through generic "Name=Value" properties rather than dedicated
			// setters. The names must match the ones read back in Q, such as "Salutation" and
			// "FirstName".
			if (IsGiven(request.GetInput("salutation")))
			{
				employee.Option("Salutation=" + request.GetInput("salutation"));
			}

			if (IsGiven(request.GetInput("firstname")))
			{
				employee.Option("FirstName=" + request.GetInput("firstname"));
			}

			if (IsGiven(request.GetInput("middleinitial")))
			{
				employee.Option("MiddleInitial=" + request.GetInput("middleinitial"));
			}

			if (IsGiven(request.GetInput("lastname")))
			{
				employee.Option("LastName=" + request.GetInput("lastname"));
			}

			if (IsGiven(request.GetInput("jobtitle")))
			{
				employee.Option("JobTitle=" + request.GetInput("jobtitle"));
			}

			// Matching ignores case, since the value is lowercased first, and accepts both the
			// plain name and the "et"-prefixed name. For example, "Regular" and "etRegular" both
			// map to 1. Any other text rejects the request.
			if (!InputHelper.IsEmpty(request.GetInput("employeetype")))
			{
				string choice = request.GetInput("employeetype").ToLower();

				if (choice.Equals("unspecified"))
				{
					employee.SetEmployeeType(0);
				}
				else if (choice.Equals("regular"))
				{
					employee.SetEmployeeType(1);
				}
				else if (choice.Equals("officer"))
				{
					employee.SetEmployeeType(2);
				}
				else if (choice.Equals("statutory"))
				{
					employee.SetEmployeeType(3);
				}
				else if (choice.Equals("owner"))
				{
					employee.SetEmployeeType(4);
				}
				else if (choice.Equals("etunspecified"))
				{
					employee.SetEmployeeType(0);
				}
				else if (choice.Equals("etregular"))
				{
					employee.SetEmployeeType(1);
				}
				else if (choice.Equals("etofficer"))
				{
					employee.SetEmployeeType(2);
				}
				else if (choice.Equals("etstatutory"))
				{
					employee.SetEmployeeType(3);
				}
				else if (choice.Equals("etowner"))
				{
					employee.SetEmployeeType(4);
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
			if (!InputHelper.IsEmpty(request.GetInput("gender")))
			{
				string choice = request.GetInput("gender").ToLower();

				if (choice.Equals("unspecified"))
				{
					employee.SetGender(0);
				}
				else if (choice.Equals("male"))
				{
					employee.SetGender(1);
				}
				else if (choice.Equals("female"))
				{
					employee.SetGender(2);
				}
				else if (choice.Equals("gunspecified"))
				{
					employee.SetGender(0);
				}
				else if (choice.Equals("gmale"))
				{
					employee.SetGender(1);
				}
				else if (choice.Equals("gfemale"))
				{
					employee.SetGender(2);
				}
				else
				{
					throw new QBOperationException("Unknown Gender.  Please set one of the" +
						" following: Unspecified, Male, Female.");
				}
			}

			// Dates go through n() before being set. Birth date also goes through n(), although it
			// is sent as a generic property.
			if (IsGiven(request.GetInput("hireddate")))
			{
				employee.SetHiredDate(FormatDate(request.GetInput("hireddate")));
			}

			// isactive is converted to a boolean by TextConverter.IsTrue whenever it is non-empty, even where p()
			// would skip it.
			if (!InputHelper.IsEmpty(request.GetInput("isactive")))
			{
				employee.SetIsActive(TextConverter.IsTrue(request.GetInput("isactive")));
			}

			if (IsGiven(request.GetInput("notes")))
			{
				employee.SetNotes(request.GetInput("notes"));
			}

			// Plain or "pp"-prefixed period names, any case, map to 1 to 7. For example,
			// "biweekly" and "ppBiweekly" both map to 3. The read side maps 0 back to "NotSet",
			// which is not accepted here.
			if (!InputHelper.IsEmpty(request.GetInput("payperiod")))
			{
				string choice = request.GetInput("payperiod").ToLower();

				if (choice.Equals("daily"))
				{
					employee.SetPayPeriod(1);
				}
				else if (choice.Equals("weekly"))
				{
					employee.SetPayPeriod(2);
				}
				else if (choice.Equals("biweekly"))
				{
					employee.SetPayPeriod(3);
				}
				else if (choice.Equals("semimonthly"))
				{
					employee.SetPayPeriod(4);
				}
				else if (choice.Equals("monthly"))
				{
					employee.SetPayPeriod(5);
				}
				else if (choice.Equals("quarterly"))
				{
					employee.SetPayPeriod(6);
				}
				else if (choice.Equals("yearly"))
				{
					employee.SetPayPeriod(7);
				}
				else if (choice.Equals("ppdaily"))
				{
					employee.SetPayPeriod(1);
				}
				else if (choice.Equals("ppweekly"))
				{
					employee.SetPayPeriod(2);
				}
				else if (choice.Equals("ppbiweekly"))
				{
					employee.SetPayPeriod(3);
				}
				else if (choice.Equals("ppsemimonthly"))
				{
					employee.SetPayPeriod(4);
				}
				else if (choice.Equals("ppmonthly"))
				{
					employee.SetPayPeriod(5);
				}
				else if (choice.Equals("ppquarterly"))
				{
					employee.SetPayPeriod(6);
				}
				else if (choice.Equals("ppyearly"))
				{
					employee.SetPayPeriod(7);
				}
				else
				{
					throw new QBOperationException("Unknown PayPeriod.  " +
						"Please set one of the following: Daily, Weekly, Biweekly," +
						" Semimonthly, Monthly, Quarterly, Yearly.");
				}
			}

			if (IsGiven(request.GetInput("payrollclassid")))
			{
				employee.SetPayrollClassId(request.GetInput("payrollclassid"));
			}

			if (IsGiven(request.GetInput("payrollclassname")))
			{
				employee.SetPayrollClassName(request.GetInput("payrollclassname"));
			}

			if (IsGiven(request.GetInput("phone")))
			{
				employee.SetPhone(request.GetInput("phone"));
			}

			if (IsGiven(request.GetInput("releaseddate")))
			{
				employee.SetReleasedDate(FormatDate(request.GetInput("releaseddate")));
			}

			if (IsGiven(request.GetInput("ssn")))
			{
				employee.SetSSN(request.GetInput("ssn"));
			}

			if (IsGiven(request.GetInput("printas")))
			{
				employee.Option("PrintAs=" + request.GetInput("printas"));
			}

			if (IsGiven(request.GetInput("mobilephone")))
			{
				employee.Option("Mobile=" + request.GetInput("mobilephone"));
			}

			if (IsGiven(request.GetInput("pager")))
			{
				employee.Option("Pager=" + request.GetInput("pager"));
			}

			if (IsGiven(request.GetInput("pagerpin")))
			{
				employee.Option("PagerPIN=" + request.GetInput("pagerpin"));
			}

			if (IsGiven(request.GetInput("fax")))
			{
				employee.Option("Fax=" + request.GetInput("fax"));
			}

			if (IsGiven(request.GetInput("birthdate")))
			{
				employee.Option("BirthDate=" + FormatDate(request.GetInput("birthdate")));
			}


			// Plain or "td"-prefixed names, any case, map to 1 or 2. Unknown text rejects the
			// request.
			if (!InputHelper.IsEmpty(request.GetInput("timedataforpaychecks")))
			{
				string choice = request.GetInput("timedataforpaychecks").ToLower();

				if (choice.Equals("usetimedata"))
				{
					employee.SetUseTimeDataToCreatePaychecks(1);
				}
				else if (choice.Equals("donotusetimedata"))
				{
					employee.SetUseTimeDataToCreatePaychecks(2);
				}
				else if (choice.Equals("tdusetimedata"))
				{
					employee.SetUseTimeDataToCreatePaychecks(1);
				}
				else if (choice.Equals("tddonotusetimedata"))
				{
					employee.SetUseTimeDataToCreatePaychecks(2);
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
			if (IsGiven(request.GetInput("sicktimeaccrualperiod")) ||
				IsGiven(request.GetInput("sicktimeaccrualstartdate")) ||
				IsGiven(request.GetInput("sicktimeaccrued")) ||
				IsGiven(request.GetInput("sicktimemaximum")) ||
				IsGiven(request.GetInput("sicktimeavailable")) ||
				IsGiven(request.GetInput("sicktimeused"))
				)
			{
				string choice = request.GetInput("sicktimeaccrualperiod");

				if (!InputHelper.IsEmpty(choice))
				{
					// The accrual period comparison is exact and case-sensitive, unlike the enums
					// above. A value other than these three sets nothing and raises no error.
					if (choice.Equals("BeginningOfYear"))
					{
						employee.SetSickAccrualPeriod(1);
					}
					else if (choice.Equals("EveryHourOnPaycheck"))
					{
						employee.SetSickAccrualPeriod(2);
					}
					else if (choice.Equals("EveryPaycheck"))
					{
						employee.SetSickAccrualPeriod(3);
					}
				}

				if (IsGiven(request.GetInput("sicktimeaccrualstartdate")))
				{
					employee.SetSickAccrualStartDate(FormatDate(request.GetInput("sicktimeaccrualstartdate")));
				}
				if (IsGiven(request.GetInput("sicktimeaccrued")))
				{
					employee.SetSickHoursAccrued(request.GetInput("sicktimeaccrued"));
				}

				if (IsGiven(request.GetInput("sicktimemaximum")))
				{
					employee.SetSickMaximumHours(request.GetInput("sicktimemaximum"));
				}

				if (IsGiven(request.GetInput("sicktimeavailable")))
				{
					employee.SetSickHoursAvailable(request.GetInput("sicktimeavailable"));
				}

				if (IsGiven(request.GetInput("sicktimeused")))
				{
					employee.SetSickHoursUsed(request.GetInput("sicktimeused"));
				}

				string sickflag = request.GetInput("sicktimeyearlyreset");
				if (!InputHelper.IsEmpty(sickflag))
				{
					employee.SetSickIsResettingHoursEachNewYear(TextConverter.IsTrue(sickflag));
				}

			}

			// Same rule as the sick time block: the vacation yearly reset flag is sent only
			// alongside one of these six fields.
			if (IsGiven(request.GetInput("vacationtimeaccrualperiod")) ||
				IsGiven(request.GetInput("vacationtimeaccrualstartdate")) ||
				IsGiven(request.GetInput("vacationtimeaccrued")) ||
				IsGiven(request.GetInput("vacationtimemaximum")) ||
				IsGiven(request.GetInput("vacationtimeavailable")) ||
				IsGiven(request.GetInput("vacationtimeused"))
				)
			{
				string choice = request.GetInput("vacationtimeaccrualperiod");

				if (!InputHelper.IsEmpty(choice))
				{
					// Exact, case-sensitive match. Other values are silently ignored.
					if (choice.Equals("BeginningOfYear"))
					{
						employee.SetVacationAccrualPeriod(1);
					}
					else if (choice.Equals("EveryHourOnPaycheck"))
					{
						employee.SetVacationAccrualPeriod(2);
					}
					else if (choice.Equals("EveryPaycheck"))
					{
						employee.SetVacationAccrualPeriod(3);
					}
				}

				if (IsGiven(request.GetInput("vacationtimeaccrualstartdate")))
				{
					employee.SetVacationAccrualStartDate(FormatDate(request.GetInput("vacationtimeaccrualstartdate")));
				}

				if (IsGiven(request.GetInput("vacationtimeaccrued")))
				{
					employee.SetVacationHoursAccrued(request.GetInput("vacationtimeaccrued"));
				}

				if (IsGiven(request.GetInput("vacationtimemaximum")))
				{
					employee.SetVacationMaximumHours(request.GetInput("vacationtimemaximum"));
				}

				if (IsGiven(request.GetInput("vacationtimeavailable")))
				{
					employee.SetVacationHoursAvailable(request.GetInput("vacationtimeavailable"));
				}

				if (IsGiven(request.GetInput("vacationtimeused")))
				{
					employee.@or(request.GetInput("vacationtimeused"));
				}

				string vacationflag = request.GetInput("vacationtimeyearlyreset");
				if (!InputHelper.IsEmpty(vacationflag))
				{
					employee.SetVacationIsResettingHoursEachNewYear(TextConverter.IsTrue(vacationflag));
				}
			}

			// Earnings run last, after all employee fields are on the request.
			SetEarnings(request, employee);
		}


		/// <summary>
		/// Adds custom fields given as parallel customfield_name and customfield_value lists. A
		/// missing value is sent as an empty string, and an entry with an empty name is skipped.
		/// </summary>
		protected internal void SetCustomFields(IScriptContext request, QBEmployeeComponent employee)
		{
			// Handle custom fields.
			int customCount = request.GetInputCount("customfield_name");
			bool customFieldSet = false;

			if (customCount > 0)
			{
				// rq.oZ is called with the request's id before any custom field is written, and
				// again afterwards only if at least one field was actually added.
				employee.Read(employee.GetId());
			}

			for (int i = 0; i < customCount; i++)
			{
				string cfName = request.GetInputAt("customfield_name", i);
				if (!InputHelper.IsEmpty(cfName))
				{
					string cfValue = request.GetInputAt("customfield_value", i);
					cfValue = (cfValue == null ? "" : cfValue);
					employee.SetCustomField(cfName, cfValue);
					customFieldSet = true;
				}
			}

			if (customFieldSet)
			{
				employee.Read(employee.GetId());
			}
		}


		// Process the response retrieved by the provider
		// into rows that the driver can build a recordset with.
		protected internal void ReturnResult(IScriptContext request, QBEmployeeComponent employee)
		{
			LogResponse(request, employee);

			string outputItem = request.GetInput("outputitem");
			if (InputHelper.IsEmpty(outputItem) || !outputItem.Equals("earnings"))
			{
				// Employee columns first, then the earnings columns without emitting rows. EmitRow()
				// then emits the single combined row.
				WriteEmployee(request, employee);
				WriteEarnings(request, employee, false);
				request.EmitRow();
			}
			else
			{
				WriteEarnings(request, employee, true);
			}
		}


		/// <summary>
		/// Fills the employee columns of the current row from the response. Numeric codes map back
		/// to the same names that m() accepts, without their prefixes. A code outside the listed
		/// cases leaves that column unset.
		/// </summary>
		private void WriteEmployee(IScriptContext request, QBEmployeeComponent employee)
		{
			request.SetOutput("accountnumber", employee.GetAccountNumber());

			if (!InputHelper.IsEmpty(employee.GetName()))
			{
				request.SetOutput("name", employee.GetName());
			}

			request.SetOutput("salutation", employee.Option("Salutation"));
			request.SetOutput("firstname", employee.Option("FirstName"));
			request.SetOutput("middleinitial", employee.Option("MiddleInitial"));
			request.SetOutput("lastname", employee.Option("LastName"));
			request.SetOutput("jobtitle", employee.Option("JobTitle"));
			// Fills the address-like block for the empty prefix, the counterpart of R() in m().
			WriteAddress(request, "", employee.GetAddress());
			request.SetOutput("alternatephone", employee.GetAlternatePhone());
			request.SetOutput("email", employee.GetEmail());

			switch (employee.GetEmployeeType())
			{
				case 0:
					request.SetOutput("employeetype", "Unspecified");
					break;
				case 1:
					request.SetOutput("employeetype", "Regular");
					break;
				case 2:
					request.SetOutput("employeetype", "Officer");
					break;
				case 3:
					request.SetOutput("employeetype", "Statutory");
					break;
				case 4:
					request.SetOutput("employeetype", "Owner");
					break;
			}

			switch (employee.GetGender())
			{
				case 0:
					request.SetOutput("gender", "Unspecified");
					break;
				case 1:
					request.SetOutput("gender", "Male");
					break;
				case 2:
					request.SetOutput("gender", "Female");
					break;
			}

			if (!InputHelper.IsEmpty(employee.GetHiredDate()))
			{
				request.SetOutput("hireddate", employee.GetHiredDate());
			}

			request.SetOutput("isactive", employee.GetIsActive().ToString());
			request.SetOutput("notes", employee.GetNotes());

			switch (employee.GetPayPeriod())
			{
				case 0:
					request.SetOutput("payperiod", "NotSet");
					break;
				case 1:
					request.SetOutput("payperiod", "Daily");
					break;
				case 2:
					request.SetOutput("payperiod", "Weekly");
					break;
				case 3:
					request.SetOutput("payperiod", "Biweekly");
					break;
				case 4:
					request.SetOutput("payperiod", "Semimonthly");
					break;
				case 5:
					request.SetOutput("payperiod", "Monthly");
					break;
				case 6:
					request.SetOutput("payperiod", "Quarterly");
					break;
				case 7:
					request.SetOutput("payperiod", "Yearly");
					break;
			}

			request.SetOutput("payrollclassid", employee.GetPayrollClassId());
			request.SetOutput("payrollclassname", employee.GetPayrollClassName());
			request.SetOutput("phone", employee.GetPhone());
			request.SetOutput("ssn", employee.GetSSN());
			request.SetOutput("id", employee.GetId());

			if (!InputHelper.IsEmpty(employee.GetReleasedDate()))
			{
				request.SetOutput("releaseddate", employee.GetReleasedDate());
			}

			request.SetOutput("printas", employee.Option("PrintAs"));
			request.SetOutput("mobilephone", employee.Option("Mobile"));
			request.SetOutput("pager", employee.Option("Pager"));
			request.SetOutput("pagerpin", employee.Option("PagerPIN"));
			request.SetOutput("fax", employee.Option("Fax"));

			if (!InputHelper.IsEmpty(employee.Option("BirthDate")))
			{
				request.SetOutput("birthdate", employee.Option("BirthDate"));
			}

			switch (employee.GetUseTimeDataToCreatePaychecks())
			{
				case 0:
					request.SetOutput("timedataforpaychecks", "NotSet");
					break;
				case 1:
					request.SetOutput("timedataforpaychecks", "UseTimeData");
					break;
				case 2:
					request.SetOutput("timedataforpaychecks", "DoNotUseTimeData");
					break;
			}

			if (!InputHelper.IsEmpty(employee.Option("TimeCreated")))
			{
				request.SetOutput("timecreated", employee.Option("TimeCreated"));
			}

			if (!InputHelper.IsEmpty(employee.Option("TimeModified")))
			{
				request.SetOutput("timemodified", employee.Option("TimeModified"));
			}

			request.SetOutput("editsequence", employee.Option("EditSequence"));

			// An accrual period code of 0 becomes an empty string, not "NotSet", so the value can
			// be written back unchanged without matching a period.
			if (employee.GetSickAccrualPeriod() == 0)
			{
				request.SetOutput("sicktimeaccrualperiod", "");
			}
			else if (employee.GetSickAccrualPeriod() == 1)
			{
				request.SetOutput("sicktimeaccrualperiod", "BeginningOfYear");
			}
			else if (employee.GetSickAccrualPeriod() == 2)
			{
				request.SetOutput("sicktimeaccrualperiod", "EveryHourOnPaycheck");
			}
			else if (employee.GetSickAccrualPeriod() == 3)
			{
				request.SetOutput("sicktimeaccrualperiod", "EveryPaycheck");
			}

			request.SetOutput("sicktimeaccrued", employee.GetSickHoursAccrued());
			request.SetOutput("sicktimeavailable", employee.GetSickHoursAvailable());
			request.SetOutput("sicktimeused", employee.GetSickHoursUsed());
			request.SetOutput("sicktimemaximum", employee.GetSickMaximumHours());

			if (!InputHelper.IsEmpty(employee.GetSickAccrualStartDate()))
			{
				request.SetOutput("sicktimeaccrualstartdate", employee.GetSickAccrualStartDate());
			}

			// The yearly reset flags are always written as lowercase "true"/"false", matching the
			// values the input columns list.
			request.SetOutput("sicktimeyearlyreset", employee.GetSickIsResettingHoursEachNewYear() ? "true" : "false");

			if (employee.GetVacationAccrualPeriod() == 0)
			{
				request.SetOutput("vacationtimeaccrualperiod", "");
			}
			else if (employee.GetVacationAccrualPeriod() == 1)
			{
				request.SetOutput("vacationtimeaccrualperiod", "BeginningOfYear");
			}
			else if (employee.GetVacationAccrualPeriod() == 2)
			{
				request.SetOutput("vacationtimeaccrualperiod", "EveryHourOnPaycheck");
			}
			else if (employee.GetVacationAccrualPeriod() == 3)
			{
				request.SetOutput("vacationtimeaccrualperiod", "EveryPaycheck");
			}

			request.SetOutput("vacationtimeaccrued", employee.GetVacationHoursAccrued());
			request.SetOutput("vacationtimeavailable", employee.GetVacationHoursAvailable());
			request.SetOutput("vacationtimeused", employee.GetVacationHoursUsed());
			request.SetOutput("vacationtimemaximum", employee.GetVacationMaximumHours());

			if (!InputHelper.IsEmpty(employee.GetVacationAccrualStartDate()))
			{
				request.SetOutput("vacationtimeaccrualstartdate", employee.GetVacationAccrualStartDate());
			}

			request.SetOutput("vacationtimeyearlyreset", employee.GetVacationIsResettingHoursEachNewYear() ? "true" : "false");

			// f here is a different overload that takes the raw response text from rs.hY(); its
			// effect on the row is not shown.
			WriteCustomFields(request, employee.GetResponse());
		}


		/// <summary>
		/// Writes the "#" earnings columns for each entry. Each entry's index is its position, and
		/// this is the value that update requests must pass back as earningsid.
		/// </summary>
		private void WriteEarnings(IScriptContext request, QBEmployeeComponent employee, bool rowPerEarning)
		{
			int earningCount = employee.GetEarningCount();
			for (int i = 0; i < earningCount; i++)
			{
				request.SetOutput("earningsid#", i.ToString());
				request.SetOutput("earningsrate#", employee.GetEarningRate(i));
				request.SetOutput("earningsratepercent#", employee.GetEarningRatePercent(i));
				request.SetOutput("earningswageid#", employee.GetEarningWageId(i));
				request.SetOutput("earningswagename#", employee.GetEarningWageName(i));

				// In earnings mode each entry becomes its own row: the employee columns are added
				// after the entry's values, and EmitRow() emits the row before the next entry.
				if (rowPerEarning)
				{
					WriteEmployee(request, employee);
					request.EmitRow();
				}
			}
		}


		// Log the qbXML sent to QuickBooks.
		protected internal void LogRequest(IScriptContext request, QBEmployeeComponent employee)
		{
			// Open the log file if specified, and log QBXML regardless of verbosity.
			string logFile = request.GetInput("logfile");
			if (!InputHelper.IsEmpty(logFile))
			{
				string logdata = "";

				// The label depends on the mode: 1 logs as an update and 0 as an add. Any other
				// mode logs only the class name, without the XML.
				if (Mode() == BuilderMode.Update)
				{
					logdata += "Update request:\r\n" + employee.GetRequestText() + "\r\n";
				}
				else if (Mode() == BuilderMode.Add)
				{
					logdata += "Add request:\r\n" + employee.GetRequestText() + "\r\n";
				}
				else
				{
					logdata += InputHelper.TypeName(this) + " request sent\r\n";
				}

				// Log level 2 is passed explicitly, so the entry is written whenever a log file is
				// named, whatever the verbosity.
				FileLog.Open(logFile).Write(IOLevels.QBXML, "\r\n" + logdata);
			}
		}


		// Log the qbXML received back from QuickBooks.
		protected internal void LogResponse(IScriptContext request, QBEmployeeComponent employee)
		{
			// Open the log file if specified, and log QBXML regardless of verbosity.
			string logFile = request.GetInput("logfile");
			if (!InputHelper.IsEmpty(logFile))
			{
				// Logs the raw response text; this runs at the start of a() before any row is
				// built.
				FileLog.Open(logFile).Write(IOLevels.QBXML,
					"\r\nResponse:\r\n" + employee.GetResponse());
			}
		}

	}
}
