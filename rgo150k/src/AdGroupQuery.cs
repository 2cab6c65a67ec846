/*
 * Runs ad group queries. Run signs in for adwords, builds and posts the request envelope, and
 * hands the response to EmitRows with the shared entries path. Describe lists the parameters in
 * the order they are appended.
 */
namespace rgo150k
{
	internal class AdGroupQuery : AdsQueryOperation, IOperation
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Returns the list of ad groups that meet the selector criteria or query.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.QueryInput);
			sb.Append(AdwordsOpsInfo.AdGroupOutputs);
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public void Run(ScriptItem execData)
		{
			// Set before the calls below because they read the static service name.
			AdsQueryOperation.QueryService = "AdGroupService";
			string authToken = SignIn(execData, "adwords");
			string requestBody = BuildEnvelope(execData, authToken);
			string response = PostEnvelope(requestBody, authToken, false, execData);

			NameValueTable pathMap = new NameValueTable();
			// The only mapped path is the total entry count, which becomes the totalnumentries
			// column.
			pathMap.Put("/Envelope/Body/queryResponse/rval/totalNumEntries", "totalnumentries");
			EmitRows(response, pathMap, AdsQueryOperation.EntriesPath, true);
		}
	}

}
