using System.Text.RegularExpressions;

namespace rqo150v
{
	/// <summary>
	/// The time-tracking component the time-tracking builders fill. Durations are given and read as
	/// hours:minutes and sent as PTnHnM; the billing status is 0 empty, 1 billable, 2 not billable,
	/// 3 billed.
	/// </summary>
	internal sealed class yno : QBComponent
	{
		private static readonly string[] statuses = { "", "Billable", "NotBillable", "HasBeenBilled" };

		public yno() : base(new QBTimeTracking(null))
		{
		}

		public string Hm(string setting)
		{
			return Setting(setting);
		}

		public void vJ()
		{
			entity.xs();
		}

		public void HX(string id)
		{
			entity.Get(id);
		}

		public string vv()
		{
			return C("Id");
		}

		public void O(string name, string value)
		{
			CustomField(name, value);
		}

		public string U()
		{
			return RequestText();
		}

		public string vY()
		{
			return entity.lastResponse;
		}

		public void J(int status)
		{
			C("BillableStatus=" + statuses[status]);
		}

		public int Y()
		{
			int status = System.Array.IndexOf(statuses, C("BillableStatus"));
			return status < 0 ? 0 : status;
		}

		public void Q(string value)
		{
			C("CustomerName=" + value);
		}

		public string J()
		{
			return C("CustomerName");
		}

		public void R(string value)
		{
			C("CustomerId=" + value);
		}

		public string Q()
		{
			return C("CustomerId");
		}

		/// <summary>
		/// Sets the duration from hours:minutes (or a qbXML duration as it is).
		/// </summary>
		public void t(string value)
		{
			Match time = Regex.Match(value.Trim(), "^(\\d+)(?::(\\d+))?$");
			C("Duration=" + (time.Success ? "PT" + time.Groups[1].Value + "H" + (time.Groups[2].Success ? time.Groups[2].Value : "0") + "M" : value.Trim()));
		}

		public string e()
		{
			string value = C("Duration");
			Match duration = Regex.Match(value, "^PT(?:(\\d+)H)?(?:(\\d+)M)?");
			if (!duration.Success || value.Length == 0)
			{
				return value;
			}
			int minutes = duration.Groups[2].Success ? int.Parse(duration.Groups[2].Value) : 0;
			return (duration.Groups[1].Success ? duration.Groups[1].Value : "0") + ":" + minutes.ToString("00");
		}

		public void S(string value)
		{
			C("EmployeeId=" + value);
		}

		public string O()
		{
			return C("EmployeeId");
		}

		public void m(string value)
		{
			C("EmployeeName=" + value);
		}

		public string g()
		{
			return C("EmployeeName");
		}

		public void X(string value)
		{
			C("Notes=" + value);
		}

		public string X()
		{
			return C("Notes");
		}

		public void k(string value)
		{
			C("PayrollWageItemId=" + value);
		}

		public string l()
		{
			return C("PayrollWageItemId");
		}

		public void D(string value)
		{
			C("PayrollWageItemName=" + value);
		}

		public string S()
		{
			return C("PayrollWageItemName");
		}

		public void HQ(string value)
		{
			C("ServiceItemId=" + value);
		}

		public string vH()
		{
			return C("ServiceItemId");
		}

		public void Ht(string value)
		{
			C("ServiceItemName=" + value);
		}

		public string vF()
		{
			return C("ServiceItemName");
		}

		public void HS(string value)
		{
			C("TransactionDate=" + value);
		}

		public string vQ()
		{
			return C("TransactionDate");
		}
	}
}
