namespace rgo150k {
  /// <summary>
  /// Describes an ad group ad delete operation; running it always throws EngineException.
  /// </summary>
  class AdGroupAdDelete : IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Deletes an ad group ad.'>");
      sb.Append(AdwordsOpsInfo.CommonInputs);
      sb.Append(AdwordsOpsInfo.AdGroupAdDeleteIdInput);
      sb.Append(AdwordsOpsInfo.AdGroupAdOutputs);
      sb.Append("</rsb:info>");
      return sb.ToString();
    }

    public void Run(ScriptItem item) {
      throw new EngineException("Not supported yet.");
    }
  }
}
