namespace rgo150k {
  /// <summary>
  /// Describe needs only the common inputs and the criterion Id to delete, plus the criterion
  /// outputs.
  /// </summary>
  class AdGroupCriterionDelete : IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Deletes a ad group criterion.'>");
      sb.Append(AdwordsOpsInfo.CommonInputs);
      sb.Append(AdwordsOpsInfo.AdGroupCriterionDeleteIdInput);
      sb.Append(AdwordsOpsInfo.AdGroupCriterionOutputs);
      sb.Append("</rsb:info>");
      return sb.ToString();
    }

    public void Run(ScriptItem item) {
      throw new EngineException("Not supported yet.");
    }
  }
}
