namespace rqo150v
{
	/// <summary>
	/// A true/false field.
	/// </summary>
	internal sealed class QBBoolField : QBField
	{
		public QBBoolField(object owner, bool initial, string propertyName, string xmlName, int addMode, int modMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, 2)
		{
		}

		public QBBoolField(object owner, bool initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			// The default is kept as the text "true" or "false", and the value starts at it
			// without being marked set.
			this.defaultValue = initial ? "true" : "false";
			this.value = this.defaultValue;
		}

		public bool IsTrue()
		{
			return value == "true";
		}

		public void SetValue(bool flag)
		{
			value = flag ? "true" : "false";
			isSet = true;
		}

		public void Set(bool flag)
		{
			SetValue(flag);
		}

		internal override void LoadXml(string xml)
		{
			// Null becomes empty, and HTML entities are decoded before parsing.
			Text(System.Net.WebUtility.HtmlDecode(xml ?? ""));
		}

		internal override void Text(string text)
		{
			text = (text ?? "").Trim();
			// Blank or whitespace text clears the field rather than setting it false.
			if (text.Length == 0)
			{
				Clear();
				return;
			}
			// "true" and "yes" in any case, or "1", count as true. Anything else, such as "no" or
			// "2", stores false and marks the field set.
			SetValue(TextHelper.EqualsIgnoreCase(text, "true") || TextHelper.EqualsIgnoreCase(text, "yes") || text == "1");
		}
	}
}
