namespace rqo150v
{
	/// <summary>
	/// A transaction: besides its own fields it has the Canadian tax totals (A, n), the exchange rate
	/// of the regional versions (regionalExchangeRate) and of version 8.0 (exchangeRate), and the transactions linked to it (bte).
	/// </summary>
	internal abstract class QBTransactionModel : QBEntityModel
	{
		internal QBMoneyField tax1Total;
		internal QBMoneyField tax2Total;
		internal QBTextField regionalExchangeRate;
		internal QBDecimalField exchangeRate;
		internal QBLinkedTxnList linkedTxns;

		public QBTransactionModel(object owner) : base(owner)
		{
		}
	}
}
