namespace rgo150k
{
	/// <summary>
	/// Describes the delete operation, keyed by criterion_id. Running it always throws.
	/// </summary>
	internal class CampaignCriterionDelete : qA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Deletes a campaign criterion.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.CampaignCriterionDeleteIdInput);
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
