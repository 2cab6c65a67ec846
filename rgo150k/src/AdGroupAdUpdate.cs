namespace rgo150k {
  /// <summary>
  /// Describe lists the common inputs first, then the status, ad and output definitions, inside one
  /// info element.
  /// </summary>
  class AdGroupAdUpdate : IOperation {
    public string Describe() {
      TextBuilder sb = new TextBuilder();
      sb.Append("<rsb:info desc='Updates an existing ad group ad.'>");
      sb.Append(AdwordsOpsInfo.CommonInputs);
      sb.Append(AdwordsOpsInfo.AdGroupAdStatusInputs);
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
