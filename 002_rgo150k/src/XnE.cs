namespace rgo150k
{
	/// <summary>
	/// googlecalEventGet: one event of a calendar.
	/// </summary>
	internal class XnE : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Gets an event.'>");
			sb.kj("<input name=CalendarId desc='The calendar Id.' required='true' />");
			sb.kj("<input name=Id         desc='The event Id.' required='true' />");
			sb.kj("<output name=* desc='The fields of the event.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, Calendar(item) + "/events");
			service.d(Id(item, "CalendarEvents"));
			EmitEvent(service, item);
		}
	}
}
