namespace rqo150v
{
	/// <summary>
	/// An employee (a list entity): its fields in the order of EmployeeAdd, with the returned ones in
	/// the order of EmployeeRet, and the payroll information with its earnings lines and sick and
	/// vacation hours.
	/// </summary>
	internal sealed class QBEmployee : QBEntityModel
	{
		internal QBAggregateField payroll;
		internal EarningsLines earnings;
		internal QBAggregateField sick;
		internal QBAggregateField vacation;

		public QBEmployee(object owner) : base(owner)
		{
			CreateFields();
		}

		internal override string EntityName()
		{
			return "Employee";
		}

		protected internal override void CreateFields()
		{
			// The hours aggregates and the earnings list are created before payroll, because
			// payroll's sub-fields list them.
			sick = Hours("SickHours");
			vacation = Hours("VacationHours");
			earnings = new EarningsLines(this);
			// Aggregate writes the same element on add and on modify.
			payroll = new Aggregate(this, "EmployeePayrollInfo");
			payroll.subFields = new QBField[]
			{
				new QBTextField(payroll, "", "PayPeriod", "PayPeriod", 1, 1, 2),
				new QBRefField(payroll, "", "PayrollClass", "ClassRef", 1, 1, 2),
				new QBBoolField(payroll, false, "ClearEarningsFlag", "ClearEarnings", 2, 1, 2),
				earnings,
				new QBTextField(payroll, "", "TimeDataForPaychecks", "UseTimeDataToCreatePaychecks", 1, 1, 2),
				sick,
				vacation
			};
			payroll.subFieldCount = payroll.subFields.Length;
			slots = new QBField[]
			{
				new QBTextField(this, "", "Id", "ListID", 2, 0, 2),
				new QBTextField(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new QBTextField(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new QBTextField(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new QBTextField(this, "", "Name", "Name", 1, 1, 2, 41),
				new QBBoolField(this, true, "IsActive", "IsActive", 1, 1, 2),
				new QBTextField(this, "", "Salutation", "Salutation", 1, 1, 2, 15),
				new QBTextField(this, "", "FirstName", "FirstName", 1, 1, 2, 25),
				new QBTextField(this, "", "MiddleInitial", "MiddleName", 1, 1, 2, 5),
				new QBTextField(this, "", "LastName", "LastName", 1, 1, 2, 25),
				new QBTextField(this, "", "JobTitle", "JobTitle", 1, 1, 2, 41),
				new QBAddressField(this, "", "Address", "EmployeeAddress", 1, 1, 2),
				new QBTextField(this, "", "PrintAs", "PrintAs", 1, 1, 2, 41),
				new QBTextField(this, "", "Phone", "Phone", 1, 1, 2, 21),
				new QBTextField(this, "", "Mobile", "Mobile", 1, 1, 2, 21),
				new QBTextField(this, "", "Pager", "Pager", 1, 1, 2, 21),
				new QBTextField(this, "", "PagerPIN", "PagerPIN", 1, 1, 2, 10),
				new QBTextField(this, "", "AlternatePhone", "AltPhone", 1, 1, 2, 21),
				new QBTextField(this, "", "Fax", "Fax", 1, 1, 2, 21),
				new QBTextField(this, "", "SSN", "SSN", 1, 1, 2, 11),
				new QBTextField(this, "", "Email", "Email", 1, 1, 2, 1023),
				new QBTextField(this, "", "EmployeeType", "EmployeeType", 1, 1, 2),
				new QBTextField(this, "", "Gender", "Gender", 1, 1, 2),
				new QBDateField(this, "", "HiredDate", "HiredDate", 1, 1, 2),
				new QBDateField(this, "", "ReleasedDate", "ReleasedDate", 1, 1, 2),
				new QBDateField(this, "", "BirthDate", "BirthDate", 1, 1, 2),
				new QBTextField(this, "", "AccountNumber", "AccountNumber", 1, 1, 2, 99),
				new QBTextField(this, "", "Notes", "Notes", 1, 1, 2, 4095),
				payroll
			};
			slotCount = slots.Length;
		}

		private QBAggregateField Hours(string element)
		{
			// Each call builds a new aggregate, so sick and vacation hours never share sub-fields.
			QBAggregateField hours = new Aggregate(null, element);
			hours.subFields = new QBField[]
			{
				new QBTextField(hours, "", "HoursAvailable", "HoursAvailable", 1, 1, 2),
				new QBTextField(hours, "", "AccrualPeriod", "AccrualPeriod", 1, 1, 2),
				new QBTextField(hours, "", "HoursAccrued", "HoursAccrued", 1, 1, 2),
				new QBTextField(hours, "", "MaximumHours", "MaximumHours", 1, 1, 2),
				new QBBoolField(hours, false, "IsResettingHoursEachNewYear", "IsResettingHoursEachNewYear", 1, 1, 2),
				new QBTextField(hours, "", "HoursUsed", "HoursUsed", 1, 1, 2),
				new QBDateField(hours, "", "AccrualStartDate", "AccrualStartDate", 1, 1, 2)
			};
			hours.subFieldCount = hours.subFields.Length;
			return hours;
		}

		/// <summary>
		/// The payroll fields are reached by their own names too ("PayPeriod", "ClearEarningsFlag", ...).
		/// </summary>
		protected internal override string HandleSetting(ConfigSetting option)
		{
			// Scans only the payroll's own sub-fields, and the first name that matches wins.
			// Aggregates, such as the sick and vacation hours, are skipped. Names that match
			// nothing go to the base handler.
			for (int index = 0; index < payroll.subFieldCount; index++)
			{
				if (!(payroll.subFields[index] is QBAggregateField) && option.IsNamed(payroll.subFields[index].name))
				{
					// A read returns the field's text. A write sets the text and returns empty.
					if (option.IsRead())
					{
						return payroll.subFields[index].Text();
					}
					payroll.subFields[index].Text(option.Value());
					return "";
				}
			}
			return base.HandleSetting(option);
		}

		/// <summary>
		/// An aggregate written under the same element on add and modify.
		/// </summary>
		internal class Aggregate : QBAggregateField
		{
			public Aggregate(object owner, string element) : base(owner, element, element, 1, 1, 2)
			{
			}

			public override string AddStartTag()
			{
				return "<" + element + ">";
			}

			public override string AddEndTag()
			{
				return "</" + element + ">";
			}

			public override string ModStartTag()
			{
				return AddStartTag();
			}

			public override string ModEndTag()
			{
				return AddEndTag();
			}

			/// <summary>
			/// Loading replaces the lines of the aggregate.
			/// </summary>
			internal override void LoadXml(string xml)
			{
				// Line lists are emptied before base.LoadXml, so lines from an earlier load, or
				// lines added by hand, are dropped.
				for (int index = 0; index < subFieldCount; index++)
				{
					if (subFields[index] is QBLineList)
					{
						((QBLineList) subFields[index]).Entries().Clear();
					}
				}
				base.LoadXml(xml);
			}
		}

		/// <summary>
		/// One earnings entry: the wage payroll item and its rate or rate percent.
		/// </summary>
		internal sealed class Earning : QBLine
		{
			public Earning(string xml)
			{
				NameLine("Earnings", 1, 1, 2);
				LoadXml(xml);
			}

			protected internal override void CreateFields()
			{
				subFields = new QBField[]
				{
					new QBRefField(this, "", "Wage", "PayrollItemWageRef", 1, 1, 2),
					new QBDecimalField(this, "", "Rate", "Rate", 1, 1, 2),
					new QBDecimalField(this, "", "RatePercent", "RatePercent", 1, 1, 2)
				};
				subFieldCount = subFields.Length;
			}

			public override string AddStartTag()
			{
				return "<Earnings>";
			}

			public override string AddEndTag()
			{
				return "</Earnings>";
			}

			public override string ModStartTag()
			{
				// Modify writes the same Earnings element as add.
				return AddStartTag();
			}

			public override string ModEndTag()
			{
				return AddEndTag();
			}

			internal QBRefField Wage()
			{
				// Position 0 is PayrollItemWageRef. Reordering the sub-fields breaks this cast.
				return (QBRefField) subFields[0];
			}
		}

		internal sealed class EarningsLines : QBLineList
		{
			public EarningsLines(object owner) : base(owner, "Earnings", "", "Earnings", "", 1, 1, 2)
			{
			}

			public override void AddLine(string reference)
			{
				// Each entry is built from the given XML, and an empty string gives an empty
				// earning.
				Entries().Add(new Earning(reference));
			}
		}
	}
}
