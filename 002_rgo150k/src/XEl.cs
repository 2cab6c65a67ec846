namespace rgo150k {
  class XEl : qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Creates a new ad group criterion.'>");
      sb.kj(AdwordsOpsInfo.CommonInputs);
      sb.kj(AdwordsOpsInfo.AdGroupCriterionCreateInputs);
      sb.kj(AdwordsOpsInfo.AdGroupCriterionInputs);
      sb.kj(AdwordsOpsInfo.AdGroupCriterionOutputs);
      sb.kj("</rsb:info>");
      return sb.ToString();
    }

    public void N(ru item) {
      throw new lp("Not supported yet.");
    }
  }
}
