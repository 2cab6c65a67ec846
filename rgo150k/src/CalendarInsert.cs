namespace rgo150k
{
	/// <summary>
	/// googlecalInsert: creates a secondary calendar.
	/// </summary>
	internal class CalendarInsert : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Creates a calendar.'>");
			sb.Append("<input name=Summary     desc='The title.' required='true' />");
			sb.Append("<input name=Description desc='The description.' />");
			sb.Append("<input name=Location    desc='The location.' />");
			sb.Append("<input name=Timezone    desc='The time zone.' />");
			sb.Append("<output name=* desc='The fields of the calendar.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			JsonService service = Connect(item, "/calendars");
			// Only the calendar fields given are written. The created calendar's Id and ETag come
			// back through EmitCalendar.
			Write(service, item.GetInputs(), CalendarFields);
			service.InsertEntry(new ObjectList(), false);
			EmitCalendar(service, item);
		}
	}
}
