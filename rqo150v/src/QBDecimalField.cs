using System.Globalization;

namespace rqo150v
{
	/// <summary>
	/// A decimal field: a quantity, a rate, an exchange rate.
	/// </summary>
	internal sealed class QBDecimalField : QBField
	{
		public QBDecimalField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			this.defaultValue = initial;
			this.value = initial;
		}

		public string Value()
		{
			return value;
		}

		public void SetValue(string text)
		{
			Text(text);
		}

		internal override void LoadXml(string xml)
		{
			Text(System.Net.WebUtility.HtmlDecode(xml ?? ""));
		}

		internal override void Text(string text)
		{
			text = (text ?? "").Trim();
			decimal number;
			// Empty text is allowed. Other text must parse as an invariant decimal under
			// NumberStyles.Float, which allows a sign, a point and an exponent but no thousands
			// separator. So "1e3" passes and "1,000" throws.
			if (text.Length > 0 && !decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				throw new RequestException(104, "Invalid number for " + name + ": " + text);
			}
			// The trimmed text is stored, not the parsed number, so "1e3" stays "1e3".
			Store(text);
		}
	}
}
