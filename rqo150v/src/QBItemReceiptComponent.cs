namespace rqo150v
{
	/// <summary>
	/// The item receipt component the item receipt builders fill (QBItemReceipt).
	/// </summary>
	internal sealed class QBItemReceiptComponent : QBPurchaseComponent
	{
		public QBItemReceiptComponent() : base(new QBItemReceipt(null))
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
