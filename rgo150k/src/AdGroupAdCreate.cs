namespace rgo150k {
  /// <summary>
  /// Describes an ad group ad create operation; running it always throws EngineException.
  /// </summary>
  class AdGroupAdCreate : IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Creates a new ad group ad.'>");
      sb.Append(AdwordsOpsInfo.CommonInputs);
      sb.Append(AdwordsOpsInfo.AdGroupAdCreateInputs);
      sb.Append(AdwordsOpsInfo.AdGroupAdInputs);
      sb.Append(AdwordsOpsInfo.AdGroupAdOutputs);
      sb.Append("</rsb:info>");
      return sb.ToString();
    }

    public void Run(ScriptItem item) {
      throw new EngineException("Not supported yet.");
    }
  }
}
