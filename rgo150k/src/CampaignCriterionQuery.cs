/*
 * Runs campaign criterion queries. Run signs in for adwords, builds and posts the envelope, and
 * hands the response to EmitRows. HandleRow, the IRowHook method, copies criterion_id into Id when
 * it is present and then emits the row.
 */
namespace rgo150k
{
	internal class CampaignCriterionQuery : AdsQueryOperation, IOperation, IRowHook
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Returns the list of campaign criterion that meet the selector criteria or query.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.QueryInput);
			sb.Append(AdwordsOpsInfo.CampaignCriterionOutputs);
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public void Run(ScriptItem execData)
		{
			// Must be set first, because the calls below read the static service name.
			AdsQueryOperation.QueryService = "CampaignCriterionService";
			// Signs in first because the token is passed to both the envelope builder and the
			// post.
			string authToken = SignIn(execData, "adwords");
			string requestBody = BuildEnvelope(execData, authToken);
			string response = PostEnvelope(requestBody, authToken, false, execData);

			NameValueTable pathMap = new NameValueTable();
			// Maps the response's total entry count onto the totalnumentries output column.
			pathMap.Put("/Envelope/Body/queryResponse/rval/totalNumEntries", "totalnumentries");
			EmitRows(response, pathMap, AdsQueryOperation.EntriesPath, true);
		}

		public void HandleRow(ScriptItem execData)
		{
			AttributeMap row = execData.GetRow();
			// An empty criterion_id is skipped, so it never overwrites an existing Id. The row is
			// still emitted below.
			if (ValueHelpers.IsEmpty(row.Get("criterion_id")) == false)
			{
				row.Set("Id", row.Get("criterion_id"));
			}

			execData.EmitRow();
		}
	}

}
