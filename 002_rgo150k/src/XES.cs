namespace rgo150k {
  /// <summary>
  /// Describes an ad group ad create operation; running it always throws lp.
  /// </summary>
  class XES : qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Creates a new ad group ad.'>");
      sb.kj(AdwordsOpsInfo.CommonInputs);
      sb.kj(AdwordsOpsInfo.AdGroupAdCreateInputs);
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
