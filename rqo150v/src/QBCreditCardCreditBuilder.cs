namespace rqo150v
{
	/// <summary>
	/// The builder of credit card credits: the card account, payee, date, reference number and memo,
	/// and the item and expense lines.
	/// </summary>
	internal class QBCreditCardCreditBuilder : QBPurchaseBuilder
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
		public static string OutputInfo = Outputs(header, "credit card credit") + LineOutputs(items, "item", "credit card credit") + LineOutputs(expenses, "expense", "credit card credit") + QBBuilderBase.CustomFieldOutputInfo;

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
			return Describe("input", header, "credit card credit", "") + Lines("item", items, "credit card credit") + Lines("expense", expenses, "credit card credit") + QBBuilderBase.CustomFieldInputInfo;
		}

		protected internal void SetFields(IScriptContext request, QBCreditCardCreditComponent credit)
		{
			Fill(request, credit);
		}

		protected internal void LogRequest(IScriptContext request, QBCreditCardCreditComponent credit)
		{
			Log(request, credit.GetRequestText());
		}

		protected internal void SetCustomFields(IScriptContext request, QBCreditCardCreditComponent credit)
		{
			Custom(request, credit);
		}

		protected internal void ReturnResult(IScriptContext row, QBCreditCardCreditComponent credit)
		{
			Output(row, credit);
		}
	}
}
