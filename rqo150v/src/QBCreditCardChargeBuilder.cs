namespace rqo150v
{
	/// <summary>
	/// The builder of credit card charges: the card account, payee, date, reference number and memo,
	/// and the item and expense lines.
	/// </summary>
	internal class QBCreditCardChargeBuilder : QBPurchaseBuilder
	{
		/// <summary>
		/// Each entry pairs a script input/output name with a component property, written as
		/// "name=Property".
		/// </summary>
		private static readonly string[] header = { "account=AccountName", "accountid=AccountId", "payeename=PayeeName", "payeeid=PayeeId", "date=TransactionDate", "referencenumber=RefNumber", "memo=Memo", "istaxincluded=IsTaxIncluded", "salestaxcode=SalesTaxCodeName", "salestaxcodeid=SalesTaxCodeId", "exchangerate=ExchangeRate" };
		/// <summary>
		/// Static initializers run in text order, so header must stay declared above this line;
		/// placed below, Outputs would receive null.
		/// </summary>
		public static string OutputInfo = Outputs(header, "credit card charge") + LineOutputs(items, "item", "credit card charge") + LineOutputs(expenses, "expense", "credit card charge") + QBBuilderBase.CustomFieldOutputInfo;

		/// <summary>
		/// Gives the base builder this class's name-to-property map for filling and output.
		/// </summary>
		protected override string[] Header()
		{
			return header;
		}

		/// <summary>
		/// Describes the header inputs, then the item and expense line inputs, then the custom
		/// field inputs.
		/// </summary>
		protected internal string InputInfo()
		{
			return Describe("input", header, "credit card charge", "") + Lines("item", items, "credit card charge") + Lines("expense", expenses, "credit card charge") + QBBuilderBase.CustomFieldInputInfo;
		}

		protected internal void SetFields(IScriptContext request, QBCreditCardChargeComponent charge)
		{
			Fill(request, charge);
		}

		protected internal void LogRequest(IScriptContext request, QBCreditCardChargeComponent charge)
		{
			Log(request, charge.GetRequestText());
		}

		protected internal void SetCustomFields(IScriptContext request, QBCreditCardChargeComponent charge)
		{
			Custom(request, charge);
		}

		protected internal void ReturnResult(IScriptContext row, QBCreditCardChargeComponent charge)
		{
			Output(row, charge);
		}
	}
}
