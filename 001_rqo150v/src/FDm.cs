namespace rqo150v
{
	/// <summary>
	/// The builder of credit card charges: the card account, payee, date, reference number and memo,
	/// and the item and expense lines.
	/// </summary>
	internal class FDm : QBPurchaseBuilder
	{
		private static readonly string[] header = { "account=AccountName", "accountid=AccountId", "payeename=PayeeName", "payeeid=PayeeId", "date=TransactionDate", "referencenumber=RefNumber", "memo=Memo", "istaxincluded=IsTaxIncluded", "salestaxcode=SalesTaxCodeName", "salestaxcodeid=SalesTaxCodeId", "exchangerate=ExchangeRate" };
		public static string bhv = Outputs(header, "credit card charge") + LineOutputs(items, "item", "credit card charge") + LineOutputs(expenses, "expense", "credit card charge") + Fyi.bhr;

		protected override string[] Header()
		{
			return header;
		}

		protected internal string O()
		{
			return Describe("input", header, "credit card charge", "") + Lines("item", items, "credit card charge") + Lines("expense", expenses, "credit card charge") + Fyi.K;
		}

		protected internal void k(lF request, yWE charge)
		{
			Fill(request, charge);
		}

		protected internal void n(lF request, yWE charge)
		{
			Log(request, charge.TJ());
		}

		protected internal void l(lF request, yWE charge)
		{
			Custom(request, charge);
		}

		protected internal void m(lF row, yWE charge)
		{
			Output(row, charge);
		}
	}
}
