namespace rgo150k
{
	/// <summary>
	/// googlecalEventDelete: deletes an event of a calendar.
	/// </summary>
	internal class CalendarEventDelete : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Deletes an event.'>");
			sb.Append("<input name=CalendarId desc='The calendar Id.' required='true' />");
			sb.Append("<input name=Id         desc='The event Id.' required='true' />");
			sb.Append("<output name=Id desc='The event Id.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			// Calendar and Id throw before any request when CalendarId or Id is empty.
			JsonService service = Connect(item, Calendar(item) + "/events");
			service.DeleteEntry(Id(item, "CalendarEvents"));
			// The deleted Id is echoed from the input so the delete still yields one row.
			item.SetOutput("Id", item.GetInput("Id"));
			item.EmitRow();
		}
	}
}
