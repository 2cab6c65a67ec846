namespace rgo150k
{
	/// <summary>
	/// googleContactGroupGet: one contact group.
	/// </summary>
	internal class ContactGroupGet : ContactGroupOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Gets a contact group.'>");
			sb.Append("<input name=selflink desc='The URL of the group.' required='true' />");
			sb.Append("<output name=* desc='The fields of the group.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		/// <summary>
		/// The table fills selflink from Id, with /base/ replaced by /full/.
		/// </summary>
		public override void Run(ScriptItem item)
		{
			Emit(Send(item, EntryUrl(item, "selflink"), 1, ""), item);
		}
	}
}
