namespace rgo150k
{
	/// <summary>
	/// googlecalListDelete: removes a calendar from the user's calendar list.
	/// </summary>
	internal class Xnp : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Deletes an entry of the calendar list.'>");
			sb.kj("<input name=Id desc='The calendar Id.' required='true' />");
			sb.kj("<output name=Id desc='The calendar Id.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, "/users/me/calendarList");
			service.J(Id(item, "Calendars"));
			item.Ej("Id", item.EU("Id"));
			item.kX();
		}
	}
}
