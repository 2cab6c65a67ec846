/*
 * Runs ad group criterion queries. Run sets the shared static service name, signs in for adwords,
 * builds and posts the request envelope, and passes the response to EmitRows. HandleRow, the
 * IRowHook method, adjusts each row before emitting it.
 */
namespace rgo150k
{
	internal class AdGroupCriterionQuery : AdsQueryOperation, IOperation, IRowHook
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Returns the list of ad group criterion that meet the selector criteria or query.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.QueryInput);
			sb.Append(AdwordsOpsInfo.AdGroupCriterionOutputs);
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public void Run(ScriptItem execData)
		{
			// QueryService is static, so every AdsQueryOperation subclass shares it. Each Run
			// therefore sets its own value before the calls that follow.
			AdsQueryOperation.QueryService = "AdGroupCriterionService";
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
			// Id is overwritten only when criterion_id has a value, so an empty criterion_id
			// leaves any existing Id as it was.
			if (ValueHelpers.IsEmpty(row.Get("criterion_id")) == false)
			{
				row.Set("Id", row.Get("criterion_id"));
			}

			// The row is emitted whether or not the copy happened.
			execData.EmitRow();
		}
	}

}
