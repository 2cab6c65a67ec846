namespace rgo150k
{
	/// <summary>
	/// Describes the update operation; running it always throws, whatever the input.
	/// </summary>
	internal class AdGroupCriterionUpdate : qA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Updates an existing ad group criterion.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.AdGroupCriterionUpdateIdInput);
			sb.kj(AdwordsOpsInfo.AdGroupCriterionInputs);
			sb.kj(AdwordsOpsInfo.AdGroupCriterionOutputs);
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		/// <summary>
		/// Throws on every call, so no request is sent.
		/// </summary>
		public void N(ru execData)
		{
			throw new lp("Not supported yet.");
		}
	}

}
