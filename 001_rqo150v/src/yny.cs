namespace rqo150v
{
	/// <summary>
	/// The item receipt component the item receipt builders fill (QBItemReceipt).
	/// </summary>
	internal sealed class yny : QBPurchaseComponent
	{
		public yny() : base(new QBItemReceipt(null))
		{
		}

		public string YW(string setting)
		{
			return Setting(setting);
		}

		public void eu()
		{
			entity.xs();
		}

		public string t()
		{
			return RequestText();
		}
	}
}
