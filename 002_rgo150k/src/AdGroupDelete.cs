namespace rgo150k
{
	/// <summary>
	/// Describes the delete operation for an ad group; running it always throws.
	/// </summary>
	internal class AdGroupDelete : qA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Deletes an ad group.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.AdGroupDeleteIdInput);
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
