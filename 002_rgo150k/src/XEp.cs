namespace rgo150k {
  class XEp : XEY, qA, JA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Returns the list of ad group ads that meet the selector criteria or query.'>");
      sb.kj(AdwordsOpsInfo.CommonInputs);
      sb.kj(AdwordsOpsInfo.QueryInput);
      sb.kj(AdwordsOpsInfo.AdGroupAdOutputs);
      sb.kj("</rsb:info>");
      return sb.ToString();
    }

    /// <summary>
    /// Order matters: F must be set before V builds the URL, and the token from W is passed to both
    /// t and V.
    /// </summary>
    public void N(ru item) {
      XEY.F = "AdGroupAdService";
      string location = W(item, "adwords");
      string requestbody = t(item, location);
      string response = V(requestbody, location, false, item);
      Yq pathmap = new Yq();
      // totalNumEntries is mapped from the response envelope, while the rows come from the entries
      // path in XEY.e.
      pathmap.d("/Envelope/Body/queryResponse/rval/totalNumEntries", "totalnumentries");
      U(response, pathmap, XEY.e, true);
    }

    public void w(ru item) {
      SM sm = item.kl();
      // Copies ad_id to Id when it is present, so rows can also be read by Id.
      if (!lM.ml(sm.kq("ad_id"))) {
        sm.kN("Id", sm.kq("ad_id"));
      }
      item.kX();
    }
  }
}
