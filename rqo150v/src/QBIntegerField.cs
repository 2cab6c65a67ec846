namespace rqo150v
{
	/// <summary>
	/// A whole-number field, such as TxnNumber.
	/// </summary>
	internal sealed class QBIntegerField : QBField
	{
		public QBIntegerField(object owner, int initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.defaultValue = initial.ToString();
			this.value = this.defaultValue;
		}

		internal override void Text(string text)
		{
			int number;
			// Empty text passes and is stored empty. Whitespace-only text, or a value outside the
			// int range such as 3000000000, throws code 104.
			if (text.Length > 0 && !int.TryParse(text.Trim(), out number))
			{
				throw new RequestException(104, "Invalid value for " + name + ": " + text);
			}
			Store(text.Trim());
		}

		internal override void LoadXml(string xml)
		{
			Text(System.Net.WebUtility.HtmlDecode(xml ?? ""));
		}
	}
}
