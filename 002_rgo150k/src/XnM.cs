namespace rgo150k
{
	/// <summary>
	/// googlecalListUpdate: changes the user's settings of a calendar list entry.
	/// </summary>
	internal class XnM : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Updates an entry of the calendar list.'>");
			sb.kj("<input name=Id desc='The calendar Id.' required='true' />");
			sb.kj("<input name=*  desc='ColorId, Hidden, Selected, SummaryOverride and the indexed remindersmethod and remindersminutes.' />");
			sb.kj("<output name=* desc='The fields of the entry.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, "/users/me/calendarList");
			string id = Id(item, "Calendars");
			WriteListEntry(service, item.kk());
			vXI url = new vXI();
			service.d(id, url);
			service.g(url.J(), true, new XYn(), false);
			EmitListEntry(service, item);
		}
	}
}
