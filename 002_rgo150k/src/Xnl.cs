namespace rgo150k
{
	/// <summary>
	/// googlecalListInsert: adds an existing calendar to the user's calendar list.
	/// </summary>
	internal class Xnl : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Inserts a calendar into the calendar list.'>");
			sb.kj("<input name=Id desc='The calendar Id.' required='true' />");
			sb.kj("<input name=*  desc='ColorId, Hidden, Selected, SummaryOverride and the indexed remindersmethod and remindersminutes.' />");
			sb.kj("<output name=* desc='The fields of the entry.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, "/users/me/calendarList");
			service.Q("id", Id(item, "Calendars"), true);
			WriteListEntry(service, item.kk());
			service.H(new XYn(), false);
			EmitListEntry(service, item);
		}
	}
}
