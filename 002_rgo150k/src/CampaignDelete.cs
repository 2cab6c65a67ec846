namespace rgo150k
{
	/// <summary>
	/// Describes the campaign delete operation, which requires campaign_id. Running it always
	/// throws.
	/// </summary>
	internal class CampaignDelete : qA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Deletes a campaign.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.CampaignIdInput);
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
