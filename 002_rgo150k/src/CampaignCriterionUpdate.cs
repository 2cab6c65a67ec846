namespace rgo150k
{
	/// <summary>
	/// Describes the campaign criterion update operation; running it always throws.
	/// </summary>
	internal class CampaignCriterionUpdate : qA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Updates an existing campaign criterion.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.CampaignCriterionUpdateIdInput);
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
