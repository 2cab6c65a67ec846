using System.Text.RegularExpressions;

namespace rqo150v
{
	/// <summary>
	/// The time-tracking component the time-tracking builders fill. Durations are given and read as
	/// hours:minutes and sent as PTnHnM; the billing status is 0 empty, 1 billable, 2 not billable,
	/// 3 billed.
	/// </summary>
	internal sealed class QBTimeTrackingComponent : QBComponent
	{
		private static readonly string[] statuses = { "", "Billable", "NotBillable", "HasBeenBilled" };

		public QBTimeTrackingComponent() : base(new QBTimeTracking(null))
		{
		}

		public string Option(string setting)
		{
			return Setting(setting);
		}

		public void Add()
		{
			entity.Add();
		}

		public void Read(string id)
		{
			entity.Get(id);
		}

		public string GetId()
		{
			return C("Id");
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

		public void SetBillableStatus(int status)
		{
			C("BillableStatus=" + statuses[status]);
		}

		public int GetBillableStatus()
		{
			int status = System.Array.IndexOf(statuses, C("BillableStatus"));
			return status < 0 ? 0 : status;
		}

		public void SetCustomerName(string value)
		{
			C("CustomerName=" + value);
		}

		public string GetCustomerName()
		{
			return C("CustomerName");
		}

		public void SetCustomerId(string value)
		{
			C("CustomerId=" + value);
		}

		public string GetCustomerId()
		{
			return C("CustomerId");
		}

		/// <summary>
		/// Sets the duration from hours:minutes (or a qbXML duration as it is).
		/// </summary>
		public void SetDuration(string value)
		{
			Match time = Regex.Match(value.Trim(), "^(\\d+)(?::(\\d+))?$");
			C("Duration=" + (time.Success ? "PT" + time.Groups[1].Value + "H" + (time.Groups[2].Success ? time.Groups[2].Value : "0") + "M" : value.Trim()));
		}

		public string GetDuration()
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

		public void SetEmployeeId(string value)
		{
			C("EmployeeId=" + value);
		}

		public string GetEmployeeId()
		{
			return C("EmployeeId");
		}

		public void SetEmployeeName(string value)
		{
			C("EmployeeName=" + value);
		}

		public string GetEmployeeName()
		{
			return C("EmployeeName");
		}

		public void SetNotes(string value)
		{
			C("Notes=" + value);
		}

		public string GetNotes()
		{
			return C("Notes");
		}

		public void SetPayrollWageItemId(string value)
		{
			C("PayrollWageItemId=" + value);
		}

		public string GetPayrollWageItemId()
		{
			return C("PayrollWageItemId");
		}

		public void SetPayrollWageItemName(string value)
		{
			C("PayrollWageItemName=" + value);
		}

		public string GetPayrollWageItemName()
		{
			return C("PayrollWageItemName");
		}

		public void SetServiceItemId(string value)
		{
			C("ServiceItemId=" + value);
		}

		public string GetServiceItemId()
		{
			return C("ServiceItemId");
		}

		public void SetServiceItemName(string value)
		{
			C("ServiceItemName=" + value);
		}

		public string GetServiceItemName()
		{
			return C("ServiceItemName");
		}

		public void SetTransactionDate(string value)
		{
			C("TransactionDate=" + value);
		}

		public string GetTransactionDate()
		{
			return C("TransactionDate");
		}
	}
}
