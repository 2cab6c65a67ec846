namespace rgo150k {
  class AdGroupAdQuery : AdsQueryOperation, IOperation, IRowHook {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Returns the list of ad group ads that meet the selector criteria or query.'>");
      sb.Append(AdwordsOpsInfo.CommonInputs);
      sb.Append(AdwordsOpsInfo.QueryInput);
      sb.Append(AdwordsOpsInfo.AdGroupAdOutputs);
      sb.Append("</rsb:info>");
      return sb.ToString();
    }

    /// <summary>
    /// Order matters: F must be set before V builds the URL, and the token from W is passed to both
    /// t and V.
    /// </summary>
    public void Run(ScriptItem item) {
      AdsQueryOperation.QueryService = "AdGroupAdService";
      string authToken = SignIn(item, "adwords");
      string requestBody = BuildEnvelope(item, authToken);
      string response = PostEnvelope(requestBody, authToken, false, item);
      NameValueTable pathMap = new NameValueTable();
      // totalNumEntries is mapped from the response envelope, while the rows come from the entries
      // path in AdsQueryOperation.EntriesPath.
      pathMap.Put("/Envelope/Body/queryResponse/rval/totalNumEntries", "totalnumentries");
      EmitRows(response, pathMap, AdsQueryOperation.EntriesPath, true);
    }

    public void HandleRow(ScriptItem item) {
      AttributeMap row = item.GetRow();
      // Copies ad_id to Id when it is present, so rows can also be read by Id.
      if (!ValueHelpers.IsEmpty(row.Get("ad_id"))) {
        row.Set("Id", row.Get("ad_id"));
      }
      item.EmitRow();
    }
  }
}
