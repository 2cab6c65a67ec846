using System.Text.RegularExpressions;

namespace rqo150v
{
	/// <summary>
	/// The employee component the employee builder fills: the employee's fields, its earnings entries
	/// by index, its sick and vacation hours (given and read as hours:minutes), and the settings by
	/// name (oh). The coded fields are numbers: 0 means not set.
	/// </summary>
	internal sealed class yWH : QBComponent
	{
		private static readonly string[] types = { "", "Regular", "Officer", "Statutory", "Owner" };
		private static readonly string[] genders = { "", "Male", "Female" };
		private static readonly string[] periods = { "", "Daily", "Weekly", "Biweekly", "Semimonthly", "Monthly", "Quarterly", "Yearly" };
		private static readonly string[] timeData = { "", "UseTimeData", "DoNotUseTimeData" };
		private static readonly string[] accruals = { "", "BeginningOfYear", "EveryHourOnPaycheck", "EveryPaycheck" };

		internal new QBEmployee entity;

		public yWH() : this(new QBEmployee(null))
		{
		}

		private yWH(QBEmployee employee) : base(employee)
		{
			entity = employee;
		}

		public string oh(string setting)
		{
			return Setting(setting);
		}

		/// <summary>
		/// Loads the employee from a returned EmployeeRet.
		/// </summary>
		public void ot(string xml)
		{
			entity.Load(xml);
		}

		public void oZ(string id)
		{
			entity.Get(id);
		}

		public string hU()
		{
			return C("Id");
		}

		public void n(string name, string value)
		{
			CustomField(name, value);
		}

		public string hw()
		{
			return RequestText();
		}

		public string hY()
		{
			return entity.lastResponse;
		}

		private static void Code(FRl field, string[] names, int value)
		{
			field.Text(value > 0 && value < names.Length ? names[value] : "");
		}

		private static int Code(FRl field, string[] names)
		{
			int index = System.Array.IndexOf(names, field.Text());
			return index < 0 ? 0 : index;
		}

		private static string Hours(string value)
		{
			Match time = Regex.Match(value.Trim(), "^(\\d+)(?::(\\d+))?$");
			return time.Success ? "PT" + time.Groups[1].Value + "H" + (time.Groups[2].Success ? time.Groups[2].Value : "0") + "M" : value.Trim();
		}

		private static string Hours(FRl field)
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

		private FRl Payroll(int index)
		{
			return entity.payroll.bsj[index];
		}

		private QBEmployee.Earning Earning(int index)
		{
			return (QBEmployee.Earning) entity.earnings.f()[index];
		}

		public void k(string value)
		{
			C("Name=" + value);
		}

		public string c()
		{
			return C("Name");
		}

		public void U(string value)
		{
			C("AccountNumber=" + value);
		}

		public string i()
		{
			return C("AccountNumber");
		}

		public void t(string value)
		{
			C("Address=" + value);
		}

		public string h()
		{
			return C("Address");
		}

		public void l(string value)
		{
			C("AlternatePhone=" + value);
		}

		public string R()
		{
			return C("AlternatePhone");
		}

		public void B(string value)
		{
			C("Email=" + value);
		}

		public string f()
		{
			return C("Email");
		}

		public void Y(int value)
		{
			Code(entity.K[21], types, value);
		}

		public int Q()
		{
			return Code(entity.K[21], types);
		}

		public void X(int value)
		{
			Code(entity.K[22], genders, value);
		}

		public int O()
		{
			return Code(entity.K[22], genders);
		}

		public void S(string value)
		{
			C("HiredDate=" + value);
		}

		public string g()
		{
			return C("HiredDate");
		}

		public void og(string value)
		{
			C("ReleasedDate=" + value);
		}

		public string hA()
		{
			return C("ReleasedDate");
		}

		public void h(bool value)
		{
			C("IsActive=" + (value ? "true" : "false"));
		}

		public bool Z()
		{
			return C("IsActive") == "true";
		}

		public void Z(string value)
		{
			C("Notes=" + value);
		}

		public string hi()
		{
			return C("Notes");
		}

		public void oM(string value)
		{
			C("Phone=" + value);
		}

		public string hD()
		{
			return C("Phone");
		}

		public void oq(string value)
		{
			C("SSN=" + value);
		}

		public string hP()
		{
			return C("SSN");
		}

		public void ow(int value)
		{
			Code(Payroll(0), periods, value);
		}

		public int hh()
		{
			return Code(Payroll(0), periods);
		}

		public void oo(string value)
		{
			((FPD) Payroll(1)).l(value);
		}

		public string hR()
		{
			return ((FPD) Payroll(1)).D();
		}

		public void oU(string value)
		{
			((FPD) Payroll(1)).i(value);
		}

		public string hK()
		{
			return ((FPD) Payroll(1)).W();
		}

		public void oB(int value)
		{
			Code(Payroll(4), timeData, value);
		}

		public int hb()
		{
			return Code(Payroll(4), timeData);
		}

		public void ov(int value)
		{
			Code(entity.sick.bsj[1], accruals, value);
		}

		public int hf()
		{
			return Code(entity.sick.bsj[1], accruals);
		}

		public void oe(string value)
		{
			entity.sick.U("HoursAvailable", Hours(value));
		}

		public string hL()
		{
			return Hours(entity.sick.bsj[0]);
		}

		public void oJ(string value)
		{
			entity.sick.U("HoursAccrued", Hours(value));
		}

		public string hQ()
		{
			return Hours(entity.sick.bsj[2]);
		}

		public void oC(string value)
		{
			entity.sick.U("MaximumHours", Hours(value));
		}

		public string hO()
		{
			return Hours(entity.sick.bsj[3]);
		}

		public void od(bool value)
		{
			entity.sick.U("IsResettingHoursEachNewYear", value ? "true" : "false");
		}

		public bool hT()
		{
			return entity.sick.Q("IsResettingHoursEachNewYear") == "true";
		}

		public void op(string value)
		{
			entity.sick.U("HoursUsed", Hours(value));
		}

		public string hj()
		{
			return Hours(entity.sick.bsj[5]);
		}

		public void of(string value)
		{
			entity.sick.U("AccrualStartDate", value);
		}

		public string hc()
		{
			return entity.sick.Q("AccrualStartDate");
		}

		public void oI(int value)
		{
			Code(entity.vacation.bsj[1], accruals, value);
		}

		public int hs()
		{
			return Code(entity.vacation.bsj[1], accruals);
		}

		public void oX(string value)
		{
			entity.vacation.U("HoursAvailable", Hours(value));
		}

		public string hv()
		{
			return Hours(entity.vacation.bsj[0]);
		}

		public void oY(string value)
		{
			entity.vacation.U("HoursAccrued", Hours(value));
		}

		public string hM()
		{
			return Hours(entity.vacation.bsj[2]);
		}

		public void oS(string value)
		{
			entity.vacation.U("MaximumHours", Hours(value));
		}

		public string hg()
		{
			return Hours(entity.vacation.bsj[3]);
		}

		public void oA(bool value)
		{
			entity.vacation.U("IsResettingHoursEachNewYear", value ? "true" : "false");
		}

		public bool hE()
		{
			return entity.vacation.Q("IsResettingHoursEachNewYear") == "true";
		}

		public void @or(string value)
		{
			entity.vacation.U("HoursUsed", Hours(value));
		}

		public string hx()
		{
			return Hours(entity.vacation.bsj[5]);
		}

		public void ok(string value)
		{
			entity.vacation.U("AccrualStartDate", value);
		}

		public string hN()
		{
			return entity.vacation.Q("AccrualStartDate");
		}

		/// <summary>
		/// The number of earnings entries.
		/// </summary>
		public int U()
		{
			return entity.earnings.f().Count;
		}

		/// <summary>
		/// Removes all earnings entries.
		/// </summary>
		public void D()
		{
			entity.earnings.f().Clear();
		}

		/// <summary>
		/// Appends an earnings entry.
		/// </summary>
		public void Y()
		{
			entity.earnings.xs("");
		}

		public void g(int index)
		{
			entity.earnings.f().RemoveAt(index);
		}

		public void k(int index, string value)
		{
			Earning(index).U("Rate", value);
		}

		public string f(int index)
		{
			return Earning(index).Q("Rate");
		}

		public void D(int index, string value)
		{
			Earning(index).U("RatePercent", value);
		}

		public string J(int index)
		{
			return Earning(index).Q("RatePercent");
		}

		public void m(int index, string value)
		{
			Earning(index).Wage().l(value);
		}

		public string e(int index)
		{
			return Earning(index).Wage().D();
		}

		public void W(int index, string value)
		{
			Earning(index).Wage().i(value);
		}

		public string p(int index)
		{
			return Earning(index).Wage().W();
		}
	}
}
