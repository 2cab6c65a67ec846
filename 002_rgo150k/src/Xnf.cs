namespace rgo150k
{
	/// <summary>
	/// googlecalListList: one page of the user's calendar list.
	/// </summary>
	internal class Xnf : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Lists the calendar list.'>");
			sb.kj("<input name=MaxResults desc='The page size.' />");
			sb.kj("<input name=PageToken  desc='The page to list.' />");
			sb.kj("<input name=ShowHidden desc='Whether hidden calendars are listed.' />");
			sb.kj("<output name=*  desc='The fields of each entry; the last has the nextpagetoken.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, "/users/me/calendarList");
			XYn parameters = new XYn();
			Parameter(parameters, "pageToken", item.EU("pagetoken"));
			Parameter(parameters, "showHidden", item.EU("showhidden"));
			service.u(parameters, lM.L(item.EU("maxresults"), -1));
			EmitPage(service, item, false);
		}
	}
}
