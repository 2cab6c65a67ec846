namespace rqo150v
{
	/// <summary>
	/// The credit card credit component the credit card credit builders fill (FBE).
	/// </summary>
	internal sealed class yWq : QBPurchaseComponent
	{
		public yWq() : base(new FBE(null, null))
		{
		}

		public string BN(string setting)
		{
			return Setting(setting);
		}

		public void uf()
		{
			entity.xs();
		}

		public string O()
		{
			return RequestText();
		}
	}
}
