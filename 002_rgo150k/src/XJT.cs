namespace rgo150k
{
	/// <summary>
	/// googleContactGroupCreate: creates a contact group.
	/// </summary>
	internal class XJT : ContactGroupOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Creates a contact group.'>");
			sb.kj("<input name=Title   desc='The name of the group.' required='true' />");
			sb.kj("<input name=Content desc='The description of the group.' />");
			sb.kj("<output name=* desc='The fields of the group.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			if (lM.ml(item.EU("Title")))
			{
				throw XAD.I("ContactGroupsException", "You must specify a Title to create a contact group.");
			}
			Emit(Send(item, FeedUrl(item), 2, Entry(item)), item);
		}
	}
}
