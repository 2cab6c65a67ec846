using System;
using System.Globalization;

namespace rqo150v
{
	/// <summary>
	/// A date read from input text.
	/// </summary>
	internal class InputDate
	{
		/// <summary>
		/// The exact formats are tried first, in the invariant culture. Other text falls through to
		/// DateTime.Parse.
		/// </summary>
		private static readonly string[] formats = new string[] { "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ssK", "yyyy-MM-dd HH:mm:ss", "MM-dd-yy", "MM-dd-yyyy", "MM/dd/yyyy", "MM/dd/yy", "M/d/yyyy" };
		private DateTime date;

		public static InputDate FromText(string s)
		{
			return new InputDate().Parse(s);
		}

		public InputDate Parse(string s)
		{
			DateTime parsed;
			// Null is treated as empty text. Empty text matches no format, and DateTime.Parse then
			// throws FormatException.
			s = (s ?? "").Trim();
			if (!DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
			{
				parsed = DateTime.Parse(s, CultureInfo.InvariantCulture);
			}
			InputDate result = new InputDate();
			result.date = parsed;
			return result;
		}

		// "" gives the date with its time of day
		public string Format(string format)
		{
			return date.ToString(format == "" ? "yyyy-MM-ddTHH:mm:ss" : format, CultureInfo.InvariantCulture);
		}
	}
}
