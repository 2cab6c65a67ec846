/*
 * Builds the rsb:info description for creating a campaign criterion from the common, create, input
 * and output fragments. Run always throws an EngineException instead of creating anything.
 */
namespace rgo150k
{
	internal class CampaignCriterionCreate : IOperation
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Creates a new campaign criterion.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.CampaignCriterionCreateInputs);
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
