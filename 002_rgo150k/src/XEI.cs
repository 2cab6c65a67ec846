namespace rgo150k {
  /// <summary>
  /// Describes an ad group create operation; running it always throws lp.
  /// </summary>
  class XEI : qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Creates a new ad group.'>");
      sb.kj(AdwordsOpsInfo.CommonInputs);
      sb.kj(AdwordsOpsInfo.AdGroupCampaignIdInput);
      sb.kj(AdwordsOpsInfo.AdGroupInputs);
      sb.kj(AdwordsOpsInfo.AdGroupOutputs);
      sb.kj("</rsb:info>");
      return sb.ToString();
    }

    public void N(ru item) {
      throw new lp("Not supported yet.");
    }
  }
}
