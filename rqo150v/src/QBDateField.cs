using System;
using System.Globalization;

namespace rqo150v
{
	/// <summary>
	/// A date field, kept as yyyy-MM-dd (or yyyy-MM-ddTHH:mm:ss when a time is given).
	/// </summary>
	internal sealed class QBDateField : QBField
	{
		/// <summary>
		/// No owner and empty names. Only the field modes are set.
		/// </summary>
		public QBDateField() : base(null, "", "", 1, 1, 2)
		{
		}

		public QBDateField(object owner, string initial, string propertyName, string xmlName, int addMode, int modMode, int queryMode) : base(owner, propertyName, xmlName, addMode, modMode, queryMode)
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
			// Null or blank input clears the field and skips parsing.
			if (text.Length == 0)
			{
				Store("");
				return;
			}
			DateTime date;
			// Parsed with the invariant culture. Text that does not parse throws RequestException
			// 104 naming the field.
			if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
			{
				throw new RequestException(104, "Invalid date for " + name + ": " + text);
			}
			// Any ':' in the input keeps the time part. Without one, the time is dropped.
			bool hasTime = text.IndexOf(':') >= 0;
			Store(date.ToString(hasTime ? "yyyy-MM-ddTHH:mm:ss" : "yyyy-MM-dd", CultureInfo.InvariantCulture));
		}
	}
}
