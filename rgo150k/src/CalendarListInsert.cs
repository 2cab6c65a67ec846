namespace rgo150k
{
	/// <summary>
	/// googlecalListInsert: adds an existing calendar to the user's calendar list.
	/// </summary>
	internal class CalendarListInsert : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Inserts a calendar into the calendar list.'>");
			sb.Append("<input name=Id desc='The calendar Id.' required='true' />");
			sb.Append("<input name=*  desc='ColorId, Hidden, Selected, SummaryOverride and the indexed remindersmethod and remindersminutes.' />");
			sb.Append("<output name=* desc='The fields of the entry.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			JsonService service = Connect(item, "/users/me/calendarList");
			// The calendar Id goes in the body, not the URL, since the list entry refers to an
			// existing calendar.
			service.SetValue("id", Id(item, "Calendars"), true);
			WriteListEntry(service, item.GetInputs());
			service.InsertEntry(new ObjectList(), false);
			EmitListEntry(service, item);
		}
	}
}
