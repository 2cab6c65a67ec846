namespace rgo150k {
  /// <summary>
  /// Describes an ad group ad delete operation; running it always throws lp.
  /// </summary>
  class XEG : qA {
    public string M() {
      Yf sb = new Yf();
      sb.kj("<rsb:info desc='Deletes an ad group ad.'>");
      sb.kj(AdwordsOpsInfo.CommonInputs);
      sb.kj(AdwordsOpsInfo.AdGroupAdDeleteIdInput);
      sb.kj(AdwordsOpsInfo.AdGroupAdOutputs);
      sb.kj("</rsb:info>");
      return sb.ToString();
    }

    public void N(ru item) {
      throw new lp("Not supported yet.");
    }
  }
}
