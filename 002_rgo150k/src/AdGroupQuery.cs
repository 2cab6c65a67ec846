namespace rgo150k
{
	/// <summary>
	/// Lists ad groups through the SOAP query call; unlike the criterion queries it has no per-row
	/// hook, so rows pass through unchanged.
	/// </summary>
	internal class AdGroupQuery : XEY, qA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Returns the list of ad groups that meet the selector criteria or query.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.QueryInput);
			sb.kj(AdwordsOpsInfo.AdGroupOutputs);
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public void N(ru execData)
		{
			// Set before the calls below because they read the static service name.
			XEY.F = "AdGroupService";
			string ssetns = W(execData, "adwords");
			string soapbody = t(execData, ssetns);
			string qresult = V(soapbody, ssetns, false, execData);

			Yq xmldp = new Yq();
			xmldp.d("/Envelope/Body/queryResponse/rval/totalNumEntries", "totalnumentries");
			U(qresult, xmldp, XEY.e, true);
		}
	}

}
