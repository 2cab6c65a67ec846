/*
 * Builds the rsb:info description for deleting an ad group from the common, delete-id and output
 * fragments. Run throws an EngineException on every call.
 */
namespace rgo150k
{
	internal class AdGroupDelete : IOperation
	{
		public string Describe()
		{
			TextBuilder sb = new TextBuilder();
			sb.Append("<rsb:info desc='Deletes an ad group.'>");
			sb.Append(AdwordsOpsInfo.CommonInputs);
			sb.Append(AdwordsOpsInfo.AdGroupDeleteIdInput);
			sb.Append(AdwordsOpsInfo.AdGroupOutputs);
			sb.Append("</rsb:info>");
			return sb.ToString();
		}

		public void Run(ScriptItem execData)
		{
			throw new EngineException("Not supported yet.");
		}
	}

}
