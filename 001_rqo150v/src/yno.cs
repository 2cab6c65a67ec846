using System.Text.RegularExpressions;

namespace rqo150v
{
	/// <summary>
	/// The time-tracking component the time-tracking builders fill. Durations are given and read as
	/// hours:minutes and sent as PTnHnM; the billing status is 0 empty, 1 billable, 2 not billable,
	/// 3 billed.
	/// </summary>
	internal sealed class yno
	{
		private static readonly string[] statuses = { "", "Billable", "NotBillable", "HasBeenBilled" };
		internal QBTimeTracking entity = new QBTimeTracking(null);
		private bool fullRequest;

		private string C(string setting)
		{
			return entity.KH(new yDH(setting));
		}

		public string Hm(string setting)
		{
			yDH option = new yDH(setting);
			if (option.f("FullRequest"))
			{
				if (option.W())
				{
					return fullRequest ? "True" : "False";
				}
				fullRequest = option.D();
				return "";
			}
			return entity.KH(option);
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

		/// <summary>
		/// Sets a custom field (owner 0) of the transaction.
		/// </summary>
		public void O(string name, string value)
		{
			entity.c(entity.k(3) + "<DataExtModRq><DataExtMod><OwnerID>0</OwnerID><DataExtName>" + FHg.k(name) + "</DataExtName><TxnDataExtType>TimeTracking</TxnDataExtType><TxnID>" + FHg.k(vv()) + "</TxnID><DataExtValue>" + FHg.k(value) + "</DataExtValue></DataExtMod></DataExtModRq>" + entity.i(), 3);
		}

		/// <summary>
		/// The request sent last, or the add request as it would be sent now.
		/// </summary>
		public string U()
		{
			if (entity.lastRequest.Length > 0)
			{
				return entity.lastRequest;
			}
			string request = entity.Request(0);
			if (!fullRequest)
			{
				int start = request.IndexOf("<TimeTrackingAddRq>");
				request = request.Substring(start, request.IndexOf("</TimeTrackingAddRq>") + "</TimeTrackingAddRq>".Length - start);
			}
			return request;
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
