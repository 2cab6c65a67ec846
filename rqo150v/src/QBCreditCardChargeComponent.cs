namespace rqo150v
{
	/// <summary>
	/// The credit card charge component the credit card charge builders fill (QBCreditCardCharge).
	/// </summary>
	internal sealed class QBCreditCardChargeComponent : QBPurchaseComponent
	{
		public QBCreditCardChargeComponent() : base(new QBCreditCardCharge(null, null))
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
