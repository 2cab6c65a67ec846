namespace rgo150k {
  class XEu : qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Updates an existing ad group ad.'>");
      sb.kj(AdwordsOpsInfo.CommonInputs);
      sb.kj(AdwordsOpsInfo.AdGroupAdStatusInputs);
      sb.kj(AdwordsOpsInfo.AdGroupAdInputs);
      sb.kj(AdwordsOpsInfo.AdGroupAdOutputs);
      sb.kj("</rsb:info>");
      return sb.ToString();
    }

    public void N(ru item) {
      throw new lp("Not supported yet.");
    }
  }
}
