/*
 * Builds the rsb:info description of an ad group criterion update from the common, update-id,
 * input and output fragments. Run always throws an EngineException.
 */
namespace rgo150k
{
	internal class AdGroupCriterionUpdate : IOperation
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Updates an existing ad group criterion.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.AdGroupCriterionUpdateIdInput);
			sb.Append(AdwordsOpsInfo.AdGroupCriterionInputs);
			sb.Append(AdwordsOpsInfo.AdGroupCriterionOutputs);
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public void Run(ScriptItem execData)
		{
			throw new EngineException("Not supported yet.");
		}
	}

}
