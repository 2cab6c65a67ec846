namespace rqo150v
{
	/// <summary>
	/// A true/false field with a third state for not set: 0 not set, 1 true, 2 false.
	/// </summary>
	internal sealed class FPk : FRl
	{
		private int state;

		public FPk(object owner, int initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			m(initial);
		}

		public int Q()
		{
			return state;
		}

		public void m(int newState)
		{
			if (newState < 0 || newState > 2)
			{
				throw new FHE(104, "Invalid value for " + name + ".");
			}
			state = newState;
			value = state == 1 ? "true" : (state == 2 ? "false" : "");
			isSet = state != 0;
		}

		internal override void KG(string xml)
		{
			Text(System.Net.WebUtility.HtmlDecode(xml ?? ""));
		}

		internal override void Text(string text)
		{
			text = (text ?? "").Trim();
			m(text.Length == 0 ? 0 : (yDX.YN(text, "true") ? 1 : 2));
		}
	}
}
