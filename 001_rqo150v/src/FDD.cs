namespace rqo150v
{
	/// <summary>
	/// The builder of checks: the bank account, payee, date, reference number, memo, address and print
	/// flag, and the item and expense lines.
	/// </summary>
	internal class FDD : QBPurchaseBuilder
	{
		private static readonly string[] header = { "account=AccountName", "accountid=AccountId", "payeename=PayeeName", "payeeid=PayeeId", "date=TransactionDate", "referencenumber=RefNumber", "memo=Memo", "address=Address", "istobeprinted=IsToBePrinted", "istaxincluded=IsTaxIncluded", "salestaxcode=SalesTaxCodeName", "salestaxcodeid=SalesTaxCodeId", "exchangerate=ExchangeRate" };
		public static string bhu = Outputs(header, "check") + Fyi.l("address", "Check", "");
		public static string J = LineOutputs(items, "item", "check");
		public static string c = LineOutputs(expenses, "expense", "check") + Fyi.bhr;

		protected override string[] Header()
		{
			return header;
		}

		protected internal string R()
		{
			return Describe("input", header, "check", "") + Fyi.g("address", "Check", "");
		}

		protected internal string h()
		{
			return Lines("item", items, "check");
		}

		protected internal string i()
		{
			return Lines("expense", expenses, "check");
		}

		protected internal void m(lF request, yWW check)
		{
			Fill(request, check);
		}

		protected internal void D(lF request, yWW check)
		{
			Log(request, check.jO());
		}

		protected internal void g(lF request, yWW check)
		{
			Custom(request, check);
		}

		protected internal void B(lF row, yWW check)
		{
			Output(row, check);
		}
	}
}
