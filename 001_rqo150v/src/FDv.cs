namespace rqo150v
{
	/// <summary>
	/// The builder of credit card credits: the card account, payee, date, reference number and memo,
	/// and the item and expense lines.
	/// </summary>
	internal class FDv : QBPurchaseBuilder
	{
		private static readonly string[] header = { "account=AccountName", "accountid=AccountId", "payeename=PayeeName", "payeeid=PayeeId", "date=TransactionDate", "referencenumber=RefNumber", "memo=Memo", "istaxincluded=IsTaxIncluded", "salestaxcode=SalesTaxCodeName", "salestaxcodeid=SalesTaxCodeId", "exchangerate=ExchangeRate" };
		public static new string e = Outputs(header, "credit card credit") + LineOutputs(items, "item", "credit card credit") + LineOutputs(expenses, "expense", "credit card credit") + Fyi.bhr;

		protected override string[] Header()
		{
			return header;
		}

		protected internal string U()
		{
			return Describe("input", header, "credit card credit", "") + Lines("item", items, "credit card credit") + Lines("expense", expenses, "credit card credit") + Fyi.K;
		}

		protected internal void k(lF request, yWq credit)
		{
			Fill(request, credit);
		}

		protected internal void t(lF request, yWq credit)
		{
			Log(request, credit.O());
		}

		protected internal void W(lF request, yWq credit)
		{
			Custom(request, credit);
		}

		protected internal void n(lF row, yWq credit)
		{
			Output(row, credit);
		}
	}
}
