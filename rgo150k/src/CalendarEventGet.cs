namespace rgo150k
{
	/// <summary>
	/// googlecalEventGet: one event of a calendar.
	/// </summary>
	internal class CalendarEventGet : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Gets an event.'>");
			sb.Append("<input name=CalendarId desc='The calendar Id.' required='true' />");
			sb.Append("<input name=Id         desc='The event Id.' required='true' />");
			sb.Append("<output name=* desc='The fields of the event.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			JsonService service = Connect(item, Calendar(item) + "/events");
			// Id throws before the fetch when Id is empty; the fetched entry is then emitted as
			// one row.
			service.FetchEntry(Id(item, "CalendarEvents"));
			EmitEvent(service, item);
		}
	}
}
