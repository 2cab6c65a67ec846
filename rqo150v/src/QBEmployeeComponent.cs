using System.Text.RegularExpressions;

namespace rqo150v
{
	/// <summary>
	/// The employee component the employee builder fills: the employee's fields, its earnings entries
	/// by index, its sick and vacation hours (given and read as hours:minutes), and the settings by
	/// name (oh). The coded fields are numbers: 0 means not set.
	/// </summary>
	internal sealed class QBEmployeeComponent : QBComponent
	{
		/// <summary>
		/// Each array is indexed by its code, so the order is part of the stored meaning; for
		/// example periods[3] is "Biweekly". Index 0 is the empty text, which makes code 0 mean not
		/// set.
		/// </summary>
		private static readonly string[] types = { "", "Regular", "Officer", "Statutory", "Owner" };
		private static readonly string[] genders = { "", "Male", "Female" };
		private static readonly string[] periods = { "", "Daily", "Weekly", "Biweekly", "Semimonthly", "Monthly", "Quarterly", "Yearly" };
		private static readonly string[] timeData = { "", "UseTimeData", "DoNotUseTimeData" };
		private static readonly string[] accruals = { "", "BeginningOfYear", "EveryHourOnPaycheck", "EveryPaycheck" };

		/// <summary>
		/// Hides the base field with a typed reference. It must be the same object passed to the
		/// base constructor, which the private constructor ensures.
		/// </summary>
		internal new QBEmployee entity;

		public QBEmployeeComponent() : this(new QBEmployee(null))
		{
		}

		private QBEmployeeComponent(QBEmployee employee) : base(employee)
		{
			entity = employee;
		}

		public string Option(string setting)
		{
			return Setting(setting);
		}

		/// <summary>
		/// Loads the employee from a returned EmployeeRet.
		/// </summary>
		public void Load(string xml)
		{
			entity.Load(xml);
		}

		public void Read(string id)
		{
			entity.Get(id);
		}

		public string GetId()
		{
			return EntitySetting("Id");
		}

		public void SetCustomField(string name, string value)
		{
			CustomField(name, value);
		}

		public string GetRequestText()
		{
			return RequestText();
		}

		public string GetResponse()
		{
			return entity.lastResponse;
		}

		/// <summary>
		/// Writes names[value] only for codes 1 to Length-1. Code 0, negative codes and codes past
		/// the end clear the field to "" rather than throwing; for example genders with code 3
		/// writes "".
		/// </summary>
		private static void Code(QBField field, string[] names, int value)
		{
			field.Text(value > 0 && value < names.Length ? names[value] : "");
		}

		/// <summary>
		/// Exact, case-sensitive lookup of the field text. Empty text and text not in the array
		/// both read back as 0.
		/// </summary>
		private static int Code(QBField field, string[] names)
		{
			int index = System.Array.IndexOf(names, field.Text());
			return index < 0 ? 0 : index;
		}

		/// <summary>
		/// Turns hours[:minutes] input into the duration text the field stores. For example "12:30"
		/// becomes "PT12H30M" and "8" becomes "PT8H0M". Minutes are not range-checked, so "1:75"
		/// becomes "PT1H75M". Any other text, such as "PT8H", is passed through trimmed. The value
		/// must not be null.
		/// </summary>
		private static string Hours(string value)
		{
			Match time = Regex.Match(value.Trim(), "^(\\d+)(?::(\\d+))?$");
			return time.Success ? "PT" + time.Groups[1].Value + "H" + (time.Groups[2].Success ? time.Groups[2].Value : "0") + "M" : value.Trim();
		}

		/// <summary>
		/// Reverse of the conversion above, with minutes padded to two digits. For example
		/// "PT12H30M" becomes "12:30", "PT8H" becomes "8:00", "PT45M" becomes "0:45" and "PT"
		/// becomes "0:00". The pattern is not anchored at the end, so "PT1H30M15S" reads as "1:30".
		/// Text that does not start with "PT", and empty text, come back unchanged. Minute digits
		/// beyond the int range make int.Parse throw.
		/// </summary>
		private static string Hours(QBField field)
		{
			string value = field.Text();
			Match duration = Regex.Match(value, "^PT(?:(\\d+)H)?(?:(\\d+)M)?");
			if (!duration.Success || value.Length == 0)
			{
				return value;
			}
			int minutes = duration.Groups[2].Success ? int.Parse(duration.Groups[2].Value) : 0;
			return (duration.Groups[1].Success ? duration.Groups[1].Value : "0") + ":" + minutes.ToString("00");
		}

		/// <summary>
		/// The accessors below use payroll sub-field 0 for the pay period, 1 as a reference field
		/// for the class, and 4 for time data use.
		/// </summary>
		private QBField Payroll(int index)
		{
			return entity.payroll.subFields[index];
		}

		/// <summary>
		/// The index is zero-based, as in RemoveEarning. Every entry must be a QBEmployee.Earning
		/// for the cast to hold.
		/// </summary>
		private QBEmployee.Earning Earning(int index)
		{
			return (QBEmployee.Earning) entity.earnings.Entries()[index];
		}

		public void SetName(string value)
		{
			EntitySetting("Name=" + value);
		}

		public string GetName()
		{
			return EntitySetting("Name");
		}

		public void SetAccountNumber(string value)
		{
			EntitySetting("AccountNumber=" + value);
		}

		public string GetAccountNumber()
		{
			return EntitySetting("AccountNumber");
		}

		public void SetAddress(string value)
		{
			EntitySetting("Address=" + value);
		}

		public string GetAddress()
		{
			return EntitySetting("Address");
		}

		public void SetAlternatePhone(string value)
		{
			EntitySetting("AlternatePhone=" + value);
		}

		public string GetAlternatePhone()
		{
			return EntitySetting("AlternatePhone");
		}

		public void SetEmail(string value)
		{
			EntitySetting("Email=" + value);
		}

		public string GetEmail()
		{
			return EntitySetting("Email");
		}

		public void SetEmployeeType(int value)
		{
			// Slot 21 holds the employee type and slot 22 the gender, both as coded text.
			Code(entity.slots[21], types, value);
		}

		public int GetEmployeeType()
		{
			return Code(entity.slots[21], types);
		}

		public void SetGender(int value)
		{
			Code(entity.slots[22], genders, value);
		}

		public int GetGender()
		{
			return Code(entity.slots[22], genders);
		}

		public void SetHiredDate(string value)
		{
			EntitySetting("HiredDate=" + value);
		}

		public string GetHiredDate()
		{
			return EntitySetting("HiredDate");
		}

		public void SetReleasedDate(string value)
		{
			EntitySetting("ReleasedDate=" + value);
		}

		public string GetReleasedDate()
		{
			return EntitySetting("ReleasedDate");
		}

		public void SetIsActive(bool value)
		{
			EntitySetting("IsActive=" + (value ? "true" : "false"));
		}

		public bool GetIsActive()
		{
			// Only the exact text "true" reads as active. "True", "1" or empty all read as false.
			return EntitySetting("IsActive") == "true";
		}

		public void SetNotes(string value)
		{
			EntitySetting("Notes=" + value);
		}

		public string GetNotes()
		{
			return EntitySetting("Notes");
		}

		public void SetPhone(string value)
		{
			EntitySetting("Phone=" + value);
		}

		public string GetPhone()
		{
			return EntitySetting("Phone");
		}

		public void SetSSN(string value)
		{
			EntitySetting("SSN=" + value);
		}

		public string GetSSN()
		{
			return EntitySetting("SSN");
		}

		public void SetPayPeriod(int value)
		{
			Code(Payroll(0), periods, value);
		}

		public int GetPayPeriod()
		{
			return Code(Payroll(0), periods);
		}

		public void SetPayrollClassId(string value)
		{
			((QBRefField) Payroll(1)).SetListId(value);
		}

		public string GetPayrollClassId()
		{
			return ((QBRefField) Payroll(1)).ListId();
		}

		public void SetPayrollClassName(string value)
		{
			((QBRefField) Payroll(1)).SetFullName(value);
		}

		public string GetPayrollClassName()
		{
			return ((QBRefField) Payroll(1)).FullName();
		}

		public void SetUseTimeDataToCreatePaychecks(int value)
		{
			Code(Payroll(4), timeData, value);
		}

		public int GetUseTimeDataToCreatePaychecks()
		{
			return Code(Payroll(4), timeData);
		}

		public void SetSickAccrualPeriod(int value)
		{
			Code(entity.sick.subFields[1], accruals, value);
		}

		public int GetSickAccrualPeriod()
		{
			return Code(entity.sick.subFields[1], accruals);
		}

		public void SetSickHoursAvailable(string value)
		{
			// The sick and vacation sub-fields are written by name but read by position: 0 is
			// hours available, 1 accrual period, 2 hours accrued, 3 maximum hours and 5 hours
			// used. Names and positions must stay in step.
			entity.sick.SetSubFieldValue("HoursAvailable", Hours(value));
		}

		public string GetSickHoursAvailable()
		{
			return Hours(entity.sick.subFields[0]);
		}

		public void SetSickHoursAccrued(string value)
		{
			entity.sick.SetSubFieldValue("HoursAccrued", Hours(value));
		}

		public string GetSickHoursAccrued()
		{
			return Hours(entity.sick.subFields[2]);
		}

		public void SetSickMaximumHours(string value)
		{
			entity.sick.SetSubFieldValue("MaximumHours", Hours(value));
		}

		public string GetSickMaximumHours()
		{
			return Hours(entity.sick.subFields[3]);
		}

		public void SetSickIsResettingHoursEachNewYear(bool value)
		{
			entity.sick.SetSubFieldValue("IsResettingHoursEachNewYear", value ? "true" : "false");
		}

		public bool GetSickIsResettingHoursEachNewYear()
		{
			return entity.sick.SubFieldValue("IsResettingHoursEachNewYear") == "true";
		}

		public void SetSickHoursUsed(string value)
		{
			entity.sick.SetSubFieldValue("HoursUsed", Hours(value));
		}

		public string GetSickHoursUsed()
		{
			return Hours(entity.sick.subFields[5]);
		}

		public void SetSickAccrualStartDate(string value)
		{
			// The start date is stored as given, with no hours conversion or date formatting.
			entity.sick.SetSubFieldValue("AccrualStartDate", value);
		}

		public string GetSickAccrualStartDate()
		{
			return entity.sick.SubFieldValue("AccrualStartDate");
		}

		public void SetVacationAccrualPeriod(int value)
		{
			Code(entity.vacation.subFields[1], accruals, value);
		}

		public int GetVacationAccrualPeriod()
		{
			return Code(entity.vacation.subFields[1], accruals);
		}

		public void SetVacationHoursAvailable(string value)
		{
			entity.vacation.SetSubFieldValue("HoursAvailable", Hours(value));
		}

		public string GetVacationHoursAvailable()
		{
			return Hours(entity.vacation.subFields[0]);
		}

		public void SetVacationHoursAccrued(string value)
		{
			entity.vacation.SetSubFieldValue("HoursAccrued", Hours(value));
		}

		public string GetVacationHoursAccrued()
		{
			return Hours(entity.vacation.subFields[2]);
		}

		public void SetVacationMaximumHours(string value)
		{
			entity.vacation.SetSubFieldValue("MaximumHours", Hours(value));
		}

		public string GetVacationMaximumHours()
		{
			return Hours(entity.vacation.subFields[3]);
		}

		public void SetVacationIsResettingHoursEachNewYear(bool value)
		{
			entity.vacation.SetSubFieldValue("IsResettingHoursEachNewYear", value ? "true" : "false");
		}

		public bool GetVacationIsResettingHoursEachNewYear()
		{
			return entity.vacation.SubFieldValue("IsResettingHoursEachNewYear") == "true";
		}

		public void @or(string value)
		{
			entity.vacation.SetSubFieldValue("HoursUsed", Hours(value));
		}

		public string GetVacationHoursUsed()
		{
			return Hours(entity.vacation.subFields[5]);
		}

		public void SetVacationAccrualStartDate(string value)
		{
			entity.vacation.SetSubFieldValue("AccrualStartDate", value);
		}

		public string GetVacationAccrualStartDate()
		{
			return entity.vacation.SubFieldValue("AccrualStartDate");
		}

		/// <summary>
		/// The number of earnings entries.
		/// </summary>
		public int GetEarningCount()
		{
			return entity.earnings.Entries().Count;
		}

		/// <summary>
		/// Removes all earnings entries.
		/// </summary>
		public void ClearEarnings()
		{
			// Clears the entry list in place.
			entity.earnings.Entries().Clear();
		}

		/// <summary>
		/// Appends an earnings entry.
		/// </summary>
		public void AppendEarning()
		{
			// Adds an empty entry at the end, so its index is GetEarningCount() - 1.
			entity.earnings.AddLine("");
		}

		/// <summary>
		/// Later entries shift down by one, so any index a caller holds past this one now points to
		/// the next entry.
		/// </summary>
		public void RemoveEarning(int index)
		{
			entity.earnings.Entries().RemoveAt(index);
		}

		public void SetEarningRate(int index, string value)
		{
			Earning(index).SetSubFieldValue("Rate", value);
		}

		public string GetEarningRate(int index)
		{
			return Earning(index).SubFieldValue("Rate");
		}

		public void SetEarningRatePercent(int index, string value)
		{
			Earning(index).SetSubFieldValue("RatePercent", value);
		}

		public string GetEarningRatePercent(int index)
		{
			return Earning(index).SubFieldValue("RatePercent");
		}

		public void SetEarningWageId(int index, string value)
		{
			Earning(index).Wage().SetListId(value);
		}

		public string GetEarningWageId(int index)
		{
			return Earning(index).Wage().ListId();
		}

		public void SetEarningWageName(int index, string value)
		{
			Earning(index).Wage().SetFullName(value);
		}

		public string GetEarningWageName(int index)
		{
			return Earning(index).Wage().FullName();
		}
	}
}
