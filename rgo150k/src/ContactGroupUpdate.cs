namespace rgo150k
{
	/// <summary>
	/// googleContactGroupUpdate: changes the title or content of a contact group.
	/// </summary>
	internal class ContactGroupUpdate : ContactGroupOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Updates a contact group.'>");
			sb.Append("<input name=editlink desc='The edit URL of the group.' required='true' />");
			sb.Append("<input name=Title    desc='The name of the group.' />");
			sb.Append("<input name=Content  desc='The description of the group.' />");
			sb.Append("<output name=* desc='The fields of the group.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		/// <summary>
		/// editlink is filled by the table from Id, with /base/ replaced by /full/. The group in
		/// the reply is emitted.
		/// </summary>
		public override void Run(ScriptItem item)
		{
			Emit(Send(item, EntryUrl(item, "editlink"), 5, Entry(item)), item);
		}
	}
}
