namespace rgo150k
{
	/// <summary>
	/// googleContactGroupList: one page of the user's contact groups.
	/// </summary>
	internal class ContactGroupList : ContactGroupOperation
	{
		public override string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Lists contact groups.'>");
			sb.Append("<input name=StartIndex        desc='The index of the first group, from 1.' />");
			sb.Append("<input name=MaxResults        desc='The page size.' />");
			sb.Append("<input name=StartModifiedDate desc='Groups updated since.' />");
			sb.Append("<input name=EndModifiedDate   desc='Groups updated before.' />");
			sb.Append("<input name=OrderBy           desc='lastmodified.' />");
			sb.Append("<output name=* desc='The fields of each group; the last has the nextindex.' />");
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public override void Run(ScriptItem item)
		{
			string query = "";
			// Each pair maps an input name to a query parameter. Only non-empty inputs are added,
			// URL-encoded, with "?" before the first and "&" before the rest. For example,
			// startindex 26 and maxresults 25 give "?start-index=26&max-results=25".
			string[,] parameters = new string[,] { { "startindex", "start-index" }, { "maxresults", "max-results" }, { "startmodifieddate", "updated-min" }, { "endmodifieddate", "updated-max" }, { "orderby", "orderby" } };
			for (int i = 0; i < parameters.GetLength(0); i++)
			{
				if (!ValueHelpers.IsEmpty(item.GetInput(parameters[i, 0])))
				{
					query += (query.Length == 0 ? "?" : "&") + parameters[i, 1] + "=" + ValueHelpers.UrlEncode(item.GetInput(parameters[i, 0]));
				}
			}
			Emit(Send(item, FeedUrl(item) + query, 1, ""), item);
		}
	}
}
