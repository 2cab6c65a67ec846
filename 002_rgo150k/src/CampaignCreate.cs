namespace rgo150k
{
	/// <summary>
	/// Describes the campaign create operation, where a bidding strategy input is required. Running
	/// it always throws.
	/// </summary>
	internal class CampaignCreate : qA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Creates a new campaign.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.CampaignBiddingStrategyInput);
			sb.kj(AdwordsOpsInfo.CampaignInputs);
			sb.kj(AdwordsOpsInfo.CampaignOutputs);
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		/// <summary>
		/// Throws on every call.
		/// </summary>
		public void N(ru execData)
		{
			throw new lp("Not supported yet.");
		}
	}

}
