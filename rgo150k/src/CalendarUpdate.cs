namespace rgo150k
{
	/// <summary>
	/// googlecalUpdate: changes the title, description, location or time zone of a calendar.
	/// </summary>
	internal class CalendarUpdate : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Updates a calendar.'>");
			sb.Append("<input name=Id          desc='The calendar Id.' required='true' />");
			sb.Append("<input name=Summary     desc='The title.' />");
			sb.Append("<input name=Description desc='The description.' />");
			sb.Append("<input name=Location    desc='The location.' />");
			sb.Append("<input name=Timezone    desc='The time zone.' />");
			sb.Append("<output name=* desc='The fields of the calendar.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		/// <summary>
		/// Inputs are written into the service before the entry URL is built and UpdateEntry is
		/// called. The calendar is emitted only after the update returns.
		/// </summary>
		public override void Run(ScriptItem item)
		{
			JsonService service = Connect(item, "/calendars");
			string id = Id(item, "Calendars");
			Write(service, item.GetInputs(), CalendarFields);
			TextBuffer url = new TextBuffer();
			service.BuildEntryUrl(id, url);
			service.UpdateEntry(url.GetText(), true, new ObjectList(), false);
			EmitCalendar(service, item);
		}
	}
}
