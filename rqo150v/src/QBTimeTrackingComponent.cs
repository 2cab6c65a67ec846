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
		/// <summary>
		/// The index is the billing status number, so 0 writes and reads as empty text; keep this
		/// order in step with the class summary.
		/// </summary>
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

		public void SetBillableStatus(int status)
		{
			// A status outside 0 to 3 throws IndexOutOfRangeException instead of being stored.
			EntitySetting("BillableStatus=" + statuses[status]);
		}

		public int GetBillableStatus()
		{
			// Text not in the table gives -1, which is reported as 0, the same as empty.
			int status = System.Array.IndexOf(statuses, EntitySetting("BillableStatus"));
			return status < 0 ? 0 : status;
		}

		public void SetCustomerName(string value)
		{
			EntitySetting("CustomerName=" + value);
		}

		public string GetCustomerName()
		{
			return EntitySetting("CustomerName");
		}

		public void SetCustomerId(string value)
		{
			EntitySetting("CustomerId=" + value);
		}

		public string GetCustomerId()
		{
			return EntitySetting("CustomerId");
		}

		/// <summary>
		/// Sets the duration from hours:minutes (or a qbXML duration as it is).
		/// </summary>
		public void SetDuration(string value)
		{
			// "1:30" becomes PT1H30M and "2" becomes PT2H0M; anything else, for example PT45M, is
			// stored trimmed as it is. A null value throws on Trim.
			Match time = Regex.Match(value.Trim(), "^(\\d+)(?::(\\d+))?$");
			EntitySetting("Duration=" + (time.Success ? "PT" + time.Groups[1].Value + "H" + (time.Groups[2].Success ? time.Groups[2].Value : "0") + "M" : value.Trim()));
		}

		public string GetDuration()
		{
			string value = EntitySetting("Duration");
			// The pattern is not anchored at the end, so PT1H30M15S reads as "1:30" and the
			// seconds are dropped.
			Match duration = Regex.Match(value, "^PT(?:(\\d+)H)?(?:(\\d+)M)?");
			if (!duration.Success || value.Length == 0)
			{
				return value;
			}
			// Minutes are padded to two digits and hours are kept as sent, so PT1H5M gives "1:05"
			// and PT45M gives "0:45".
			int minutes = duration.Groups[2].Success ? int.Parse(duration.Groups[2].Value) : 0;
			return (duration.Groups[1].Success ? duration.Groups[1].Value : "0") + ":" + minutes.ToString("00");
		}

		public void SetEmployeeId(string value)
		{
			EntitySetting("EmployeeId=" + value);
		}

		public string GetEmployeeId()
		{
			return EntitySetting("EmployeeId");
		}

		public void SetEmployeeName(string value)
		{
			EntitySetting("EmployeeName=" + value);
		}

		public string GetEmployeeName()
		{
			return EntitySetting("EmployeeName");
		}

		public void SetNotes(string value)
		{
			EntitySetting("Notes=" + value);
		}

		public string GetNotes()
		{
			return EntitySetting("Notes");
		}

		public void SetPayrollWageItemId(string value)
		{
			EntitySetting("PayrollWageItemId=" + value);
		}

		public string GetPayrollWageItemId()
		{
			return EntitySetting("PayrollWageItemId");
		}

		public void SetPayrollWageItemName(string value)
		{
			EntitySetting("PayrollWageItemName=" + value);
		}

		public string GetPayrollWageItemName()
		{
			return EntitySetting("PayrollWageItemName");
		}

		public void SetServiceItemId(string value)
		{
			EntitySetting("ServiceItemId=" + value);
		}

		public string GetServiceItemId()
		{
			return EntitySetting("ServiceItemId");
		}

		public void SetServiceItemName(string value)
		{
			EntitySetting("ServiceItemName=" + value);
		}

		public string GetServiceItemName()
		{
			return EntitySetting("ServiceItemName");
		}

		public void SetTransactionDate(string value)
		{
			EntitySetting("TransactionDate=" + value);
		}

		public string GetTransactionDate()
		{
			return EntitySetting("TransactionDate");
		}
	}
}
