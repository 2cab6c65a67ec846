namespace rgo150k
{
	/// <summary>
	/// googleContactGroupList: one page of the user's contact groups.
	/// </summary>
	internal class XJr : ContactGroupOperation
	{
		public override string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Lists contact groups.'>");
			sb.kj("<input name=StartIndex        desc='The index of the first group, from 1.' />");
			sb.kj("<input name=MaxResults        desc='The page size.' />");
			sb.kj("<input name=StartModifiedDate desc='Groups updated since.' />");
			sb.kj("<input name=EndModifiedDate   desc='Groups updated before.' />");
			sb.kj("<input name=OrderBy           desc='lastmodified.' />");
			sb.kj("<output name=* desc='The fields of each group; the last has the nextindex.' />");
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public override void N(ru item)
		{
			string query = "";
			string[,] parameters = new string[,] { { "startindex", "start-index" }, { "maxresults", "max-results" }, { "startmodifieddate", "updated-min" }, { "endmodifieddate", "updated-max" }, { "orderby", "orderby" } };
			for (int i = 0; i < parameters.GetLength(0); i++)
			{
				if (!lM.ml(item.EU(parameters[i, 0])))
				{
					query += (query.Length == 0 ? "?" : "&") + parameters[i, 1] + "=" + lM.mC(item.EU(parameters[i, 0]));
				}
			}
			Emit(Send(item, FeedUrl(item) + query, 1, ""), item);
		}
	}
}
