namespace rqo150v
{
	/// <summary>
	/// The credit card credit component the credit card credit builders fill (QBCreditCardCredit).
	/// </summary>
	internal sealed class QBCreditCardCreditComponent : QBPurchaseComponent
	{
		public QBCreditCardCreditComponent() : base(new QBCreditCardCredit(null, null))
		{
		}

		public string Option(string setting)
		{
			return Setting(setting);
		}

		public void Add()
		{
			entity.Add();
		}

		public string GetRequestText()
		{
			return RequestText();
		}
	}
}
