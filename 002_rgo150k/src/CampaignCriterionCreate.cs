namespace rgo150k
{
	/// <summary>
	/// Describes the campaign criterion create operation; running it always throws.
	/// </summary>
	internal class CampaignCriterionCreate : qA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Creates a new campaign criterion.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.CampaignCriterionCreateInputs);
			sb.kj(AdwordsOpsInfo.CampaignCriterionInputs);
			sb.kj(AdwordsOpsInfo.CampaignCriterionOutputs);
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
