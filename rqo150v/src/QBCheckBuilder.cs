namespace rqo150v
{
	/// <summary>
	/// The builder of checks: the bank account, payee, date, reference number, memo, address and print
	/// flag, and the item and expense lines.
	/// </summary>
	internal class QBCheckBuilder : QBPurchaseBuilder
	{
		/// <summary>
		/// Each entry pairs a lowercase setting name with a component property name after '='.
		/// </summary>
		private static readonly string[] header = { "account=AccountName", "accountid=AccountId", "payeename=PayeeName", "payeeid=PayeeId", "date=TransactionDate", "referencenumber=RefNumber", "memo=Memo", "address=Address", "istobeprinted=IsToBePrinted", "istaxincluded=IsTaxIncluded", "salestaxcode=SalesTaxCodeName", "salestaxcodeid=SalesTaxCodeId", "exchangerate=ExchangeRate" };
		/// <summary>
		/// Static initializers run in the order they are written, so header must stay above this
		/// line. Otherwise Outputs would receive null.
		/// </summary>
		public static string OutputInfo = Outputs(header, "check") + QBBuilderBase.AddressOutputInfo("address", "Check", "");
		public static string ItemLineOutputInfo = LineOutputs(items, "item", "check");
		/// <summary>
		/// Custom field info is appended only to the expense line outputs, not to the item line
		/// outputs.
		/// </summary>
		public static string ExpenseLineOutputInfo = LineOutputs(expenses, "expense", "check") + QBBuilderBase.CustomFieldOutputInfo;

		protected override string[] Header()
		{
			return header;
		}

		protected internal string InputInfo()
		{
			return Describe("input", header, "check", "") + QBBuilderBase.AddressInputInfo("address", "Check", "");
		}

		protected internal string ItemLineInputInfo()
		{
			return Lines("item", items, "check");
		}

		protected internal string ExpenseLineInputInfo()
		{
			return Lines("expense", expenses, "check");
		}

		protected internal void SetFields(IScriptContext request, QBCheckComponent check)
		{
			Fill(request, check);
		}

		protected internal void LogRequest(IScriptContext request, QBCheckComponent check)
		{
			Log(request, check.GetRequestText());
		}

		protected internal void SetCustomFields(IScriptContext request, QBCheckComponent check)
		{
			Custom(request, check);
		}

		protected internal void ReturnResult(IScriptContext row, QBCheckComponent check)
		{
			Output(row, check);
		}
	}
}
