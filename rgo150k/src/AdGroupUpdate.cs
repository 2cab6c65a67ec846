/*
 * Builds the rsb:info description of an ad group update from the common, update-id, input and
 * output fragments. Run always throws an EngineException.
 */
namespace rgo150k
{
	internal class AdGroupUpdate : IOperation
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Updates an existing ad group.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.AdGroupUpdateIdInput);
			sb.Append(AdwordsOpsInfo.AdGroupInputs);
			sb.Append(AdwordsOpsInfo.AdGroupOutputs);
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public void Run(ScriptItem execData)
		{
			throw new EngineException("Not supported yet.");
		}
	}

}
