namespace rgo150k
{
	/// <summary>
	/// Describes the ad group update operation; running it always throws.
	/// </summary>
	internal class AdGroupUpdate : qA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Updates an existing ad group.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.AdGroupUpdateIdInput);
			sb.kj(AdwordsOpsInfo.AdGroupInputs);
			sb.kj(AdwordsOpsInfo.AdGroupOutputs);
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
