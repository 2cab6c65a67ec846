namespace rgo150k {
  /// <summary>
  /// Describe lists the common inputs, then the create-only and shared criterion inputs, then the
  /// outputs.
  /// </summary>
  class AdGroupCriterionCreate : IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Creates a new ad group criterion.'>");
      sb.Append(AdwordsOpsInfo.CommonInputs);
      sb.Append(AdwordsOpsInfo.AdGroupCriterionCreateInputs);
      sb.Append(AdwordsOpsInfo.AdGroupCriterionInputs);
      sb.Append(AdwordsOpsInfo.AdGroupCriterionOutputs);
      sb.Append("</rsb:info>");
      return sb.ToString();
    }

    public void Run(ScriptItem item) {
      throw new EngineException("Not supported yet.");
    }
  }
}
