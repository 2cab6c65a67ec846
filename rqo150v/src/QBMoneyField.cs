using System.Globalization;

namespace rqo150v
{
	/// <summary>
	/// A money field, kept with two decimals.
	/// </summary>
	internal sealed class QBMoneyField : QBField
	{
		/// <summary>
		/// The parameterless form has no owner, no names and an empty value.
		/// </summary>
		public QBMoneyField() : base(null, "", "", 1, 1, 2)
		{
		}

		public QBMoneyField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode) : this(owner, initial, propertyName, xmlName, addMode, modMode, 2)
		{
		}

		public QBMoneyField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
		{
			// The initial value is stored as given, without the two-decimal formatting that Text
			// applies.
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

		public void SetAmount(string text)
		{
			Text(text);
		}

		internal override void LoadXml(string xml)
		{
			// The XML text is entity-decoded before parsing, and null counts as empty.
			Text(System.Net.WebUtility.HtmlDecode(xml ?? ""));
		}

		internal override void Text(string text)
		{
			// Input is trimmed and read in the invariant culture, with thousands separators
			// allowed. For example, " 1,234.5 " is stored as "1234.50". Empty input clears the
			// value.
			text = (text ?? "").Trim();
			decimal amount;
			if (text.Length == 0)
			{
				Store("");
			}
			else if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount))
			{
				Store(amount.ToString("0.00", CultureInfo.InvariantCulture));
			}
			else
			{
				// Text that is not a number throws RequestException 104 and leaves the stored
				// value unchanged.
				throw new RequestException(104, "Invalid amount for " + name + ": " + text);
			}
		}
	}
}
