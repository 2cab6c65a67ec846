namespace rgo150k
{
	/// <summary>
	/// googlecalEventList: one page of the events of a calendar.
	/// </summary>
	internal class XnD : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Lists the events of a calendar.'>");
			sb.kj("<input name=CalendarId desc='The calendar Id.' required='true' />");
			sb.kj("<input name=MaxResults desc='The page size.' />");
			sb.kj("<input name=PageToken  desc='The page to list.' />");
			sb.kj("<input name=TimeMin    desc='Events ending after this time.' />");
			sb.kj("<input name=TimeMax    desc='Events starting before this time.' />");
			sb.kj("<input name=UpdatedMin desc='Events updated after this time.' />");
			sb.kj("<input name=Query      desc='Text the events contain, URL-encoded.' />");
			sb.kj("<input name=OrderBy    desc='startTime or updated.' />");
			sb.kj("<output name=* desc='The fields of each event; the last has the nextpagetoken.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, Calendar(item) + "/events");
			XYn parameters = new XYn();
			Parameter(parameters, "pageToken", item.EU("pagetoken"));
			Parameter(parameters, "orderBy", item.EU("orderby"));
			// The table hands the query URL-encoded; the URL builder encodes it again.
			Parameter(parameters, "q", lM.ml(item.EU("query")) ? null : System.Uri.UnescapeDataString(item.EU("query")));
			foreach (string time in new string[] { "timeMin", "timeMax", "updatedMin" })
			{
				Parameter(parameters, time, lM.ml(item.EU(time)) ? null : lG.Q(item.EU(time), false, true).Et(""));
			}
			service.u(parameters, lM.L(item.EU("maxresults"), -1));
			EmitPage(service, item, true);
		}
	}
}
