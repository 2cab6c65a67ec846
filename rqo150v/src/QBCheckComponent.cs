namespace rqo150v
{
	/// <summary>
	/// The check component the check builders fill (QBCheck).
	/// </summary>
	internal sealed class QBCheckComponent : QBPurchaseComponent
	{
		public QBCheckComponent() : base(new QBCheck(null, null))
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
