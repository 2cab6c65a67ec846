namespace rgo150k
{
	/// <summary>
	/// googlecalListList: one page of the user's calendar list.
	/// </summary>
	internal class CalendarListList : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Lists the calendar list.'>");
			sb.Append("<input name=MaxResults desc='The page size.' />");
			sb.Append("<input name=PageToken  desc='The page to list.' />");
			sb.Append("<input name=ShowHidden desc='Whether hidden calendars are listed.' />");
			sb.Append("<output name=*  desc='The fields of each entry; the last has the nextpagetoken.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			JsonService service = Connect(item, "/users/me/calendarList");
			ObjectList parameters = new ObjectList();
			// Empty inputs add no parameter. showHidden is passed as given.
			Parameter(parameters, "pageToken", item.GetInput("pagetoken"));
			Parameter(parameters, "showHidden", item.GetInput("showhidden"));
			// A missing or unparsable MaxResults gives -1.
			service.ListEntries(parameters, ValueHelpers.ToIntOrDefault(item.GetInput("maxresults"), -1));
			// false makes each entry emit as a calendar list entry.
			EmitPage(service, item, false);
		}
	}
}
