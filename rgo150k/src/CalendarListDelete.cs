namespace rgo150k
{
	/// <summary>
	/// googlecalListDelete: removes a calendar from the user's calendar list.
	/// </summary>
	internal class CalendarListDelete : CalendarOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Deletes an entry of the calendar list.'>");
			sb.Append("<input name=Id desc='The calendar Id.' required='true' />");
			sb.Append("<output name=Id desc='The calendar Id.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			// The list entry path removes the calendar from the list only; Id throws first when
			// empty.
			JsonService service = Connect(item, "/users/me/calendarList");
			service.DeleteEntry(Id(item, "Calendars"));
			item.SetOutput("Id", item.GetInput("Id"));
			item.EmitRow();
		}
	}
}
