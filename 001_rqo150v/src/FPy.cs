namespace rqo150v
{
	/// <summary>
	/// A true/false field.
	/// </summary>
	internal sealed class FPy : FRl
	{
		public FPy(object owner, bool initial, string propertyName, string xmlName, int addMode, int modMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, 2)
		{
		}

		public FPy(object owner, bool initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.defaultValue = initial ? "true" : "false";
			this.value = this.defaultValue;
		}

		public bool e()
		{
			return value == "true";
		}

		public void O(bool flag)
		{
			value = flag ? "true" : "false";
			isSet = true;
		}

		public void t(bool flag)
		{
			O(flag);
		}

		internal override void KG(string xml)
		{
			Text(System.Net.WebUtility.HtmlDecode(xml ?? ""));
		}

		internal override void Text(string text)
		{
			text = (text ?? "").Trim();
			if (text.Length == 0)
			{
				B();
				return;
			}
			O(yDX.YN(text, "true") || yDX.YN(text, "yes") || text == "1");
		}
	}
}
