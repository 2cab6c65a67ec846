namespace rgo150k {
  /// <summary>
  /// Describes an ad group create operation; running it always throws EngineException.
  /// </summary>
  class AdGroupCreate : IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Creates a new ad group.'>");
      sb.Append(AdwordsOpsInfo.CommonInputs);
      sb.Append(AdwordsOpsInfo.AdGroupCampaignIdInput);
      sb.Append(AdwordsOpsInfo.AdGroupInputs);
      sb.Append(AdwordsOpsInfo.AdGroupOutputs);
      sb.Append("</rsb:info>");
      return sb.ToString();
    }

    public void Run(ScriptItem item) {
      throw new EngineException("Not supported yet.");
    }
  }
}
