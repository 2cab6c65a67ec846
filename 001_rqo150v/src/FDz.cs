namespace rqo150v
{
	/// <summary>
	/// The builder of item receipts: the vendor, AP account, date, reference number and memo, and the
	/// item and expense lines.
	/// </summary>
	internal class FDz : QBPurchaseBuilder
	{
		private static readonly string[] header = { "vendorname=VendorName", "vendorid=VendorId", "apaccount=APAccountName", "apaccountid=APAccountId", "date=TransactionDate", "referencenumber=RefNumber", "memo=Memo", "istaxincluded=IsTaxIncluded", "salestaxcode=SalesTaxCodeName", "salestaxcodeid=SalesTaxCodeId", "exchangerate=ExchangeRate" };
		public static new string Q = Outputs(header, "item receipt");
		public static string x = LineOutputs(items, "item", "item receipt");
		public static string bia = LineOutputs(expenses, "expense", "item receipt");
		public static new string p = Fyi.bhr;

		protected override string[] Header()
		{
			return header;
		}

		protected internal string a()
		{
			return Describe("input", header, "item receipt", "");
		}

		protected internal string U()
		{
			return Lines("item", items, "item receipt");
		}

		protected internal string f()
		{
			return Lines("expense", expenses, "item receipt");
		}

		protected internal void c(lF request, yny receipt)
		{
			Fill(request, receipt);
		}

		protected internal void W(lF request, yny receipt)
		{
			Log(request, receipt.t());
		}

		protected internal void l(lF request, yny receipt)
		{
			Custom(request, receipt);
		}

		protected internal void X(lF row, yny receipt)
		{
			Output(row, receipt);
		}
	}
}
