namespace rqo150v
{
	/// <summary>
	/// An employee (a list entity): its fields in the order of EmployeeAdd, with the returned ones in
	/// the order of EmployeeRet, and the payroll information with its earnings lines and sick and
	/// vacation hours.
	/// </summary>
	internal sealed class QBEmployee : FRq
	{
		internal FRC payroll;
		internal EarningsLines earnings;
		internal FRC sick;
		internal FRC vacation;

		public QBEmployee(object owner) : base(owner)
		{
			Kz();
		}

		internal override string KG()
		{
			return "Employee";
		}

		protected internal override void Kz()
		{
			sick = Hours("SickHours");
			vacation = Hours("VacationHours");
			earnings = new EarningsLines(this);
			payroll = new Aggregate(this, "EmployeePayrollInfo");
			payroll.bsj = new FRl[]
			{
				new FSH(payroll, "", "PayPeriod", "PayPeriod", 1, 1, 2),
				new FPD(payroll, "", "PayrollClass", "ClassRef", 1, 1, 2),
				new FPy(payroll, false, "ClearEarningsFlag", "ClearEarnings", 2, 1, 2),
				earnings,
				new FSH(payroll, "", "TimeDataForPaychecks", "UseTimeDataToCreatePaychecks", 1, 1, 2),
				sick,
				vacation
			};
			payroll.J = payroll.bsj.Length;
			K = new FRl[]
			{
				new FSH(this, "", "Id", "ListID", 2, 0, 2),
				new FSH(this, "", "TimeCreated", "TimeCreated", 2, 2, 0),
				new FSH(this, "", "TimeModified", "TimeModified", 2, 2, 0),
				new FSH(this, "", "EditSequence", "EditSequence", 2, 0, 2, 16),
				new FSH(this, "", "Name", "Name", 1, 1, 2, 41),
				new FPy(this, true, "IsActive", "IsActive", 1, 1, 2),
				new FSH(this, "", "Salutation", "Salutation", 1, 1, 2, 15),
				new FSH(this, "", "FirstName", "FirstName", 1, 1, 2, 25),
				new FSH(this, "", "MiddleInitial", "MiddleName", 1, 1, 2, 5),
				new FSH(this, "", "LastName", "LastName", 1, 1, 2, 25),
				new FSH(this, "", "JobTitle", "JobTitle", 1, 1, 2, 41),
				new FRB(this, "", "Address", "EmployeeAddress", 1, 1, 2),
				new FSH(this, "", "PrintAs", "PrintAs", 1, 1, 2, 41),
				new FSH(this, "", "Phone", "Phone", 1, 1, 2, 21),
				new FSH(this, "", "Mobile", "Mobile", 1, 1, 2, 21),
				new FSH(this, "", "Pager", "Pager", 1, 1, 2, 21),
				new FSH(this, "", "PagerPIN", "PagerPIN", 1, 1, 2, 10),
				new FSH(this, "", "AlternatePhone", "AltPhone", 1, 1, 2, 21),
				new FSH(this, "", "Fax", "Fax", 1, 1, 2, 21),
				new FSH(this, "", "SSN", "SSN", 1, 1, 2, 11),
				new FSH(this, "", "Email", "Email", 1, 1, 2, 1023),
				new FSH(this, "", "EmployeeType", "EmployeeType", 1, 1, 2),
				new FSH(this, "", "Gender", "Gender", 1, 1, 2),
				new FSS(this, "", "HiredDate", "HiredDate", 1, 1, 2),
				new FSS(this, "", "ReleasedDate", "ReleasedDate", 1, 1, 2),
				new FSS(this, "", "BirthDate", "BirthDate", 1, 1, 2),
				new FSH(this, "", "AccountNumber", "AccountNumber", 1, 1, 2, 99),
				new FSH(this, "", "Notes", "Notes", 1, 1, 2, 4095),
				payroll
			};
			s = K.Length;
		}

		private FRC Hours(string element)
		{
			FRC hours = new Aggregate(null, element);
			hours.bsj = new FRl[]
			{
				new FSH(hours, "", "HoursAvailable", "HoursAvailable", 1, 1, 2),
				new FSH(hours, "", "AccrualPeriod", "AccrualPeriod", 1, 1, 2),
				new FSH(hours, "", "HoursAccrued", "HoursAccrued", 1, 1, 2),
				new FSH(hours, "", "MaximumHours", "MaximumHours", 1, 1, 2),
				new FPy(hours, false, "IsResettingHoursEachNewYear", "IsResettingHoursEachNewYear", 1, 1, 2),
				new FSH(hours, "", "HoursUsed", "HoursUsed", 1, 1, 2),
				new FSS(hours, "", "AccrualStartDate", "AccrualStartDate", 1, 1, 2)
			};
			hours.J = hours.bsj.Length;
			return hours;
		}

		/// <summary>
		/// The payroll fields are reached by their own names too ("PayPeriod", "ClearEarningsFlag", ...).
		/// </summary>
		protected internal override string KH(yDH option)
		{
			for (int index = 0; index < payroll.J; index++)
			{
				if (!(payroll.bsj[index] is FRC) && option.f(payroll.bsj[index].name))
				{
					if (option.W())
					{
						return payroll.bsj[index].Text();
					}
					payroll.bsj[index].Text(option.l());
					return "";
				}
			}
			return base.KH(option);
		}

		/// <summary>
		/// An aggregate written under the same element on add and modify.
		/// </summary>
		internal class Aggregate : FRC
		{
			public Aggregate(object owner, string element) : base(owner, element, element, 1, 1, 2)
			{
			}

			public override string xP()
			{
				return "<" + element + ">";
			}

			public override string xr()
			{
				return "</" + element + ">";
			}

			public override string xo()
			{
				return xP();
			}

			public override string xC()
			{
				return xr();
			}

			/// <summary>
			/// Loading replaces the lines of the aggregate.
			/// </summary>
			internal override void KG(string xml)
			{
				for (int index = 0; index < J; index++)
				{
					if (bsj[index] is FRi)
					{
						((FRi) bsj[index]).f().Clear();
					}
				}
				base.KG(xml);
			}
		}

		/// <summary>
		/// One earnings entry: the wage payroll item and its rate or rate percent.
		/// </summary>
		internal sealed class Earning : FRg
		{
			public Earning(string xml)
			{
				g("Earnings", 1, 1, 2);
				KG(xml);
			}

			protected internal override void xw()
			{
				bsj = new FRl[]
				{
					new FPD(this, "", "Wage", "PayrollItemWageRef", 1, 1, 2),
					new FPF(this, "", "Rate", "Rate", 1, 1, 2),
					new FPF(this, "", "RatePercent", "RatePercent", 1, 1, 2)
				};
				J = bsj.Length;
			}

			public override string xP()
			{
				return "<Earnings>";
			}

			public override string xr()
			{
				return "</Earnings>";
			}

			public override string xo()
			{
				return xP();
			}

			public override string xC()
			{
				return xr();
			}

			internal FPD Wage()
			{
				return (FPD) bsj[0];
			}
		}

		internal sealed class EarningsLines : FRi
		{
			public EarningsLines(object owner) : base(owner, "Earnings", "", "Earnings", "", 1, 1, 2)
			{
			}

			public override void xs(string reference)
			{
				f().Add(new Earning(reference));
			}
		}
	}
}
