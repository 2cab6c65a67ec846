/*
 * Builds the rsb:info description for creating a campaign from the common, bidding strategy, input
 * and output fragments. Run throws an EngineException on every call.
 */
namespace rgo150k
{
	internal class CampaignCreate : IOperation
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Creates a new campaign.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.CampaignBiddingStrategyInput);
			sb.Append(AdwordsOpsInfo.CampaignInputs);
			sb.Append(AdwordsOpsInfo.CampaignOutputs);
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public void Run(ScriptItem execData)
		{
			throw new EngineException("Not supported yet.");
		}
	}

}
