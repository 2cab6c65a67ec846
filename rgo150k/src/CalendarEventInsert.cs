namespace rgo150k
{
	/// <summary>
	/// googlecalEventInsert: creates an event in a calendar.
	/// </summary>
	internal class CalendarEventInsert : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Creates an event.'>");
			sb.Append("<input name=CalendarId desc='The calendar Id.' required='true' />");
			sb.Append("<input name=*          desc='The fields of the event, the multi-valued ones indexed.' />");
			sb.Append("<output name=* desc='The fields of the event.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			JsonService service = Connect(item, Calendar(item) + "/events");
			// Only the inputs given are written into the new entry. The created event, as the
			// service returns it, is emitted.
			WriteEvent(service, item.GetInputs());
			service.InsertEntry(new ObjectList(), false);
			EmitEvent(service, item);
		}
	}
}
