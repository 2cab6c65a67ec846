namespace rgo150k
{
	/// <summary>
	/// googlecalListGet: one entry of the user's calendar list.
	/// </summary>
	internal class Xnu : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Gets an entry of the calendar list.'>");
			sb.kj("<input name=Id desc='The calendar Id.' required='true' />");
			sb.kj("<output name=*  desc='The fields of the entry.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, "/users/me/calendarList");
			service.d(Id(item, "Calendars"));
			EmitListEntry(service, item);
		}
	}
}
