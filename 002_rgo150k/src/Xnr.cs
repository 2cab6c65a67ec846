namespace rgo150k
{
	/// <summary>
	/// googlecalEventUpdate: changes the fields given of an event.
	/// </summary>
	internal class Xnr : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Updates an event.'>");
			sb.kj("<input name=CalendarId desc='The calendar Id.' required='true' />");
			sb.kj("<input name=Id         desc='The event Id.' required='true' />");
			sb.kj("<input name=*          desc='The fields to change, the multi-valued ones indexed.' />");
			sb.kj("<output name=* desc='The fields of the event.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, Calendar(item) + "/events");
			string id = Id(item, "CalendarEvents");
			WriteEvent(service, item.kk());
			vXI url = new vXI();
			service.d(id, url);
			service.g(url.J(), true, new XYn(), false);
			EmitEvent(service, item);
		}
	}
}
