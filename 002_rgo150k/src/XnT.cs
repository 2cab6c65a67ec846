namespace rgo150k
{
	/// <summary>
	/// googlecalEventInsert: creates an event in a calendar.
	/// </summary>
	internal class XnT : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Creates an event.'>");
			sb.kj("<input name=CalendarId desc='The calendar Id.' required='true' />");
			sb.kj("<input name=*          desc='The fields of the event, the multi-valued ones indexed.' />");
			sb.kj("<output name=* desc='The fields of the event.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, Calendar(item) + "/events");
			WriteEvent(service, item.kk());
			service.H(new XYn(), false);
			EmitEvent(service, item);
		}
	}
}
