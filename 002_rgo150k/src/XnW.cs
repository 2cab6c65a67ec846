namespace rgo150k
{
	/// <summary>
	/// googlecalUpdate: changes the title, description, location or time zone of a calendar.
	/// </summary>
	internal class XnW : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Updates a calendar.'>");
			sb.kj("<input name=Id          desc='The calendar Id.' required='true' />");
			sb.kj("<input name=Summary     desc='The title.' />");
			sb.kj("<input name=Description desc='The description.' />");
			sb.kj("<input name=Location    desc='The location.' />");
			sb.kj("<input name=Timezone    desc='The time zone.' />");
			sb.kj("<output name=* desc='The fields of the calendar.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			XGA service = Connect(item, "/calendars");
			string id = Id(item, "Calendars");
			Write(service, item.kk(), CalendarFields);
			vXI url = new vXI();
			service.d(id, url);
			service.g(url.J(), true, new XYn(), false);
			EmitCalendar(service, item);
		}
	}
}
