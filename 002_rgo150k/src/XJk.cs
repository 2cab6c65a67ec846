namespace rgo150k
{
	/// <summary>
	/// googleContactGroupUpdate: changes the title or content of a contact group.
	/// </summary>
	internal class XJk : ContactGroupOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Updates a contact group.'>");
			sb.kj("<input name=editlink desc='The edit URL of the group.' required='true' />");
			sb.kj("<input name=Title    desc='The name of the group.' />");
			sb.kj("<input name=Content  desc='The description of the group.' />");
			sb.kj("<output name=* desc='The fields of the group.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			Emit(Send(item, EntryUrl(item, "editlink"), 5, Entry(item)), item);
		}
	}
}
