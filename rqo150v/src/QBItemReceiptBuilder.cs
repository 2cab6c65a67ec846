namespace rqo150v
{
	/// <summary>
	/// The builder of item receipts: the vendor, AP account, date, reference number and memo, and the
	/// item and expense lines.
	/// </summary>
	internal class QBItemReceiptBuilder : QBPurchaseBuilder
	{
		/// <summary>
		/// Each entry maps an input name to the receipt property it sets, written as name=Property.
		/// The same table drives filling, input description and output description.
		/// </summary>
		private static readonly string[] header = { "vendorname=VendorName", "vendorid=VendorId", "apaccount=APAccountName", "apaccountid=APAccountId", "date=TransactionDate", "referencenumber=RefNumber", "memo=Memo", "istaxincluded=IsTaxIncluded", "salestaxcode=SalesTaxCodeName", "salestaxcodeid=SalesTaxCodeId", "exchangerate=ExchangeRate" };
		/// <summary>
		/// These strings are built once, when the type is first used, from the header table and the
		/// item and expense line tables.
		/// </summary>
		public static string OutputInfo = Outputs(header, "item receipt");
		public static string ItemLineOutputInfo = LineOutputs(items, "item", "item receipt");
		public static string ExpenseLineOutputInfo = LineOutputs(expenses, "expense", "item receipt");
		/// <summary>
		/// Receipts use the shared custom-field output description unchanged.
		/// </summary>
		public static string ReceiptCustomFieldOutputInfo = QBBuilderBase.CustomFieldOutputInfo;

		protected override string[] Header()
		{
			return header;
		}

		protected internal string InputInfo()
		{
			return Describe("input", header, "item receipt", "");
		}

		protected internal string ItemLineInputInfo()
		{
			return Lines("item", items, "item receipt");
		}

		protected internal string ExpenseLineInputInfo()
		{
			return Lines("expense", expenses, "item receipt");
		}

		protected internal void SetFields(IScriptContext request, QBItemReceiptComponent receipt)
		{
			Fill(request, receipt);
		}

		protected internal void LogRequest(IScriptContext request, QBItemReceiptComponent receipt)
		{
			// The logged text is the request as the receipt builds it, after the fields were
			// filled.
			Log(request, receipt.GetRequestText());
		}

		protected internal void SetCustomFields(IScriptContext request, QBItemReceiptComponent receipt)
		{
			Custom(request, receipt);
		}

		protected internal void ReturnResult(IScriptContext row, QBItemReceiptComponent receipt)
		{
			Output(row, receipt);
		}
	}
}
