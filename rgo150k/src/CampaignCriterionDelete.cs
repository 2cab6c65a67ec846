/*
 * Builds the rsb:info description for deleting a campaign criterion from the common, delete-id and
 * output fragments. Run throws an EngineException on every call.
 */
namespace rgo150k
{
	internal class CampaignCriterionDelete : IOperation
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Deletes a campaign criterion.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.CampaignCriterionDeleteIdInput);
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
