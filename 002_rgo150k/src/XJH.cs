namespace rgo150k
{
	/// <summary>
	/// googleContactGroupGet: one contact group.
	/// </summary>
	internal class XJH : ContactGroupOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Gets a contact group.'>");
			sb.kj("<input name=selflink desc='The URL of the group.' required='true' />");
			sb.kj("<output name=* desc='The fields of the group.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			Emit(Send(item, EntryUrl(item, "selflink"), 1, ""), item);
		}
	}
}
