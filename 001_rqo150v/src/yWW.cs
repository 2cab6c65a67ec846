namespace rqo150v
{
	/// <summary>
	/// The check component the check builders fill (FBq).
	/// </summary>
	internal sealed class yWW : QBPurchaseComponent
	{
		public yWW() : base(new FBq(null, null))
		{
		}

		public string CA(string setting)
		{
			return Setting(setting);
		}

		public void jq()
		{
			entity.xs();
		}

		public string jO()
		{
			return RequestText();
		}
	}
}
