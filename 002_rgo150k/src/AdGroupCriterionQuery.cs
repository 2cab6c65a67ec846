namespace rgo150k
{
	/// <summary>
	/// Lists ad-group criteria through the SOAP query call; also implements the row hook below,
	/// which copies criterion_id into Id.
	/// </summary>
	internal class AdGroupCriterionQuery : XEY, qA, JA
	{
		public string M()
		{
			Yf sb = new Yf();
			sb.kj("<rsb:info desc='Returns the list of ad group criterion that meet the selector criteria or query.'>");
			sb.kj(AdwordsOpsInfo.CommonInputs);
			sb.kj(AdwordsOpsInfo.QueryInput);
			sb.kj(AdwordsOpsInfo.AdGroupCriterionOutputs);
			sb.kj("</rsb:info>");
			return sb.ToString();
		}

		/// <summary>
		/// The service name is set on a static field shared by every query class, so it must be
		/// assigned before the namespace and body are built from it.
		/// </summary>
		public void N(ru execData)
		{
			XEY.F = "AdGroupCriterionService";
			string ssetns = W(execData, "adwords");
			string soapbody = t(execData, ssetns);
			string qresult = V(soapbody, ssetns, false, execData);

			Yq xmldp = new Yq();
			// The total entry count is read from the response envelope under its own column name,
			// separate from the result rows.
			xmldp.d("/Envelope/Body/queryResponse/rval/totalNumEntries", "totalnumentries");
			U(qresult, xmldp, XEY.e, true);
		}

		/// <summary>
		/// Runs per output row: when criterion_id is present it is copied into the Id column, and
		/// the row is passed on in every case.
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
