namespace rgo150k {
  class XEf : qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Deletes a ad group criterion.'>");
      sb.kj(AdwordsOpsInfo.CommonInputs);
      sb.kj(AdwordsOpsInfo.AdGroupCriterionDeleteIdInput);
      sb.kj(AdwordsOpsInfo.AdGroupCriterionOutputs);
      sb.kj("</rsb:info>");
      return sb.ToString();
    }

    public void N(ru item) {
      throw new lp("Not supported yet.");
    }
  }
}
