namespace rgo150k
{
	/// <summary>
	/// googlecalEventList: one page of the events of a calendar.
	/// </summary>
	internal class CalendarEventList : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Lists the events of a calendar.'>");
			sb.Append("<input name=CalendarId desc='The calendar Id.' required='true' />");
			sb.Append("<input name=MaxResults desc='The page size.' />");
			sb.Append("<input name=PageToken  desc='The page to list.' />");
			sb.Append("<input name=TimeMin    desc='Events ending after this time.' />");
			sb.Append("<input name=TimeMax    desc='Events starting before this time.' />");
			sb.Append("<input name=UpdatedMin desc='Events updated after this time.' />");
			sb.Append("<input name=Query      desc='Text the events contain, URL-encoded.' />");
			sb.Append("<input name=OrderBy    desc='startTime or updated.' />");
			sb.Append("<output name=* desc='The fields of each event; the last has the nextpagetoken.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			JsonService service = Connect(item, Calendar(item) + "/events");
			ObjectList parameters = new ObjectList();
			// Empty inputs add no parameter, so the service defaults apply.
			Parameter(parameters, "pageToken", item.GetInput("pagetoken"));
			Parameter(parameters, "orderBy", item.GetInput("orderby"));
			// The table hands the query URL-encoded; the URL builder encodes it again.
			Parameter(parameters, "q", ValueHelpers.IsEmpty(item.GetInput("query")) ? null : System.Uri.UnescapeDataString(item.GetInput("query")));
			foreach (string time in new string[] { "timeMin", "timeMax", "updatedMin" })
			{
				// Times are parsed and reformatted by CalendarDate before being sent.
				Parameter(parameters, time, ValueHelpers.IsEmpty(item.GetInput(time)) ? null : CalendarDate.Parse(item.GetInput(time), false, true).Format(""));
			}
			// A missing or unparsable MaxResults gives -1 as the page size argument.
			service.ListEntries(parameters, ValueHelpers.ToIntOrDefault(item.GetInput("maxresults"), -1));
			// true makes each entry emit as an event; only the last row carries nextpagetoken.
			EmitPage(service, item, true);
		}
	}
}
