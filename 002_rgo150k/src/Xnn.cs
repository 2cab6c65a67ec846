namespace rgo150k
{
	/// <summary>
	/// googlecalEventDelete: deletes an event of a calendar.
	/// </summary>
	internal class Xnn : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Deletes an event.'>");
			sb.kj("<input name=CalendarId desc='The calendar Id.' required='true' />");
			sb.kj("<input name=Id         desc='The event Id.' required='true' />");
			sb.kj("<output name=Id desc='The event Id.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, Calendar(item) + "/events");
			service.J(Id(item, "CalendarEvents"));
			item.Ej("Id", item.EU("Id"));
			item.kX();
		}
	}
}
