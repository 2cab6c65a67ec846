namespace rgo150k
{
	/// <summary>
	/// googlecalInsert: creates a secondary calendar.
	/// </summary>
	internal class XnY : CalendarOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Creates a calendar.'>");
			sb.kj("<input name=Summary     desc='The title.' required='true' />");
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
			Write(service, item.kk(), CalendarFields);
			service.H(new XYn(), false);
			EmitCalendar(service, item);
		}
	}
}
