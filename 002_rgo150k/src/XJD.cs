namespace rgo150k
{
	/// <summary>
	/// googleContactGroupDelete: deletes a contact group.
	/// </summary>
	internal class XJD : ContactGroupOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Deletes a contact group.'>");
			sb.kj("<input name=editlink desc='The edit URL of the group.' required='true' />");
			sb.kj("<output name=Id desc='The Id of the group.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			Send(item, EntryUrl(item, "editlink"), 6, "");
			item.Ej("Id", item.EU("Id"));
			item.kX();
		}
	}
}
