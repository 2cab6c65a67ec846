/*
 * Builds the rsb:info description for deleting a campaign from the common, campaign-id and output
 * fragments. Run throws an EngineException on every call.
 */
namespace rgo150k
{
	internal class CampaignDelete : IOperation
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Deletes a campaign.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.CampaignIdInput);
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
