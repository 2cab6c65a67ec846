namespace rgo150k
{
	/// <summary>
	/// googlecalListGet: one entry of the user's calendar list.
	/// </summary>
	internal class CalendarListGet : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Gets an entry of the calendar list.'>");
			sb.Append("<input name=Id desc='The calendar Id.' required='true' />");
			sb.Append("<output name=*  desc='The fields of the entry.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			JsonService service = Connect(item, "/users/me/calendarList");
			// The entry is read with the list outputs and its default reminders, as one row.
			service.FetchEntry(Id(item, "Calendars"));
			EmitListEntry(service, item);
		}
	}
}
