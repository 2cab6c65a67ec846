namespace rgo150k
{
	/// <summary>
	/// googlecalListUpdate: changes the user's settings of a calendar list entry.
	/// </summary>
	internal class CalendarListUpdate : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Updates an entry of the calendar list.'>");
			sb.Append("<input name=Id desc='The calendar Id.' required='true' />");
			sb.Append("<input name=*  desc='ColorId, Hidden, Selected, SummaryOverride and the indexed remindersmethod and remindersminutes.' />");
			sb.Append("<output name=* desc='The fields of the entry.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			JsonService service = Connect(item, "/users/me/calendarList");
			string id = Id(item, "Calendars");
			// Id is read first, so a missing Id throws before anything is written.
			WriteListEntry(service, item.GetInputs());
			TextBuffer url = new TextBuffer();
			// The update goes to the entry's own URL under the calendar list path.
			service.BuildEntryUrl(id, url);
			service.UpdateEntry(url.GetText(), true, new ObjectList(), false);
			EmitListEntry(service, item);
		}
	}
}
