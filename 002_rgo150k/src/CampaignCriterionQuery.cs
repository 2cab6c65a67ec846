namespace rgo150k
{
	/// <summary>
	/// Lists campaign criteria through the SOAP query call, and implements the same criterion_id to
	/// Id row hook as the ad group criterion query.
	/// </summary>
	internal class CampaignCriterionQuery : XEY, qA, JA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Returns the list of campaign criterion that meet the selector criteria or query.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.QueryInput);
			sb.kj(AdwordsOpsInfo.CampaignCriterionOutputs);
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		public void N(ru execData)
		{
			// Must be set first, because the calls below read the static service name.
			XEY.F = "CampaignCriterionService";
			string ssetns = W(execData, "adwords");
			string soapbody = t(execData, ssetns);
			string qresult = V(soapbody, ssetns, false, execData);

			Yq xmldp = new Yq();
			xmldp.d("/Envelope/Body/queryResponse/rval/totalNumEntries", "totalnumentries");
			U(qresult, xmldp, XEY.e, true);
		}

		/// <summary>
		/// Copies criterion_id into Id only when it is present; the row is passed on either way.
		/// </summary>
		public void w(ru execData)
		{
			SM inrow = execData.kl();
			if (lM.ml(inrow.kq("criterion_id")) == false)
			{
				inrow.kN("Id", inrow.kq("criterion_id"));
			}

			execData.kX();
		}
	}

}
