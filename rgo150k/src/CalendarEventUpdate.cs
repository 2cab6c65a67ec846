namespace rgo150k
{
	/// <summary>
	/// googlecalEventUpdate: changes the fields given of an event.
	/// </summary>
	internal class CalendarEventUpdate : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Updates an event.'>");
			sb.Append("<input name=CalendarId desc='The calendar Id.' required='true' />");
			sb.Append("<input name=Id         desc='The event Id.' required='true' />");
			sb.Append("<input name=*          desc='The fields to change, the multi-valued ones indexed.' />");
			sb.Append("<output name=* desc='The fields of the event.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			JsonService service = Connect(item, Calendar(item) + "/events");
			// Id is read before WriteEvent, so a missing Id throws before the entry is built.
			string id = Id(item, "CalendarEvents");
			WriteEvent(service, item.GetInputs());
			TextBuffer url = new TextBuffer();
			// The update goes to the event's own URL, built from the id under the calendar's
			// events path.
			service.BuildEntryUrl(id, url);
			service.UpdateEntry(url.GetText(), true, new ObjectList(), false);
			EmitEvent(service, item);
		}
	}
}
