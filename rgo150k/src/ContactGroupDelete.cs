namespace rgo150k
{
	/// <summary>
	/// googleContactGroupDelete: deletes a contact group.
	/// </summary>
	internal class ContactGroupDelete : ContactGroupOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Deletes a contact group.'>");
			sb.Append("<input name=editlink desc='The edit URL of the group.' required='true' />");
			sb.Append("<output name=Id desc='The Id of the group.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		/// <summary>
		/// The reply is discarded. The output Id is echoed from the input, not read from the reply.
		/// </summary>
		public override void Run(ScriptItem item)
		{
			Send(item, EntryUrl(item, "editlink"), 6, "");
			item.SetOutput("Id", item.GetInput("Id"));
			item.EmitRow();
		}
	}
}
