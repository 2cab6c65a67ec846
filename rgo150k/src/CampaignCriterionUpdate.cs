/*
 * Builds the rsb:info description of a campaign criterion update from the common, update-id, input
 * and output fragments. Run always throws an EngineException.
 */
namespace rgo150k
{
	internal class CampaignCriterionUpdate : IOperation
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Updates an existing campaign criterion.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.CampaignCriterionUpdateIdInput);
			sb.Append(AdwordsOpsInfo.CampaignCriterionInputs);
			sb.Append(AdwordsOpsInfo.CampaignCriterionOutputs);
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public void Run(ScriptItem execData)
		{
			throw new EngineException("Not supported yet.");
		}
	}

}
