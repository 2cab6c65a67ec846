namespace rqo150v
{
	/// <summary>
	/// The credit card charge component the credit card charge builders fill (FBm).
	/// </summary>
	internal sealed class yWE : QBPurchaseComponent
	{
		public yWE() : base(new FBm(null, null))
		{
		}

		public string LL(string setting)
		{
			return Setting(setting);
		}

		public void Te()
		{
			entity.xs();
		}

		public string TJ()
		{
			return RequestText();
		}
	}
}
