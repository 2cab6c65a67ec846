namespace rgo150k
{
	/// <summary>
	/// googleContactGroupCreate: creates a contact group.
	/// </summary>
	internal class ContactGroupCreate : ContactGroupOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Creates a contact group.'>");
			sb.Append("<input name=Title   desc='The name of the group.' required='true' />");
			sb.Append("<input name=Content desc='The description of the group.' />");
			sb.Append("<output name=* desc='The fields of the group.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		/// <summary>
		/// Title is checked before any request is sent. The group in the reply is then emitted.
		/// </summary>
		public override void Run(ScriptItem item)
		{
			if (ValueHelpers.IsEmpty(item.GetInput("Title")))
			{
				throw TableErrors.Create("ContactGroupsException", "You must specify a Title to create a contact group.");
			}
			Emit(Send(item, FeedUrl(item), 2, Entry(item)), item);
		}
	}
}
