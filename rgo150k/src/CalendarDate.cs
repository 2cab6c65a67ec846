using System;
using System.Globalization;

namespace rgo150k
{
	/// <summary>
	/// A date or date-time as the calendar tables read and write it: t reads a value of the service
	/// (yyyy-MM-dd or an RFC 3339 time), Q a value given in a statement; ToString gives the
	/// normalised yyyy-MM-ddTHH:mm:ss with the offset the value had, Format formats it.
	/// </summary>
	internal class CalendarDate
	{
		private static readonly string[] Formats = new string[] { "yyyy-MM-dd", "yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF" };

		private DateTimeOffset value;
		private bool hasOffset;
		private string text;

		/// <summary>
		/// A value of the service; one without an offset (an all-day date) keeps none.
		/// </summary>
		public static CalendarDate FromService(string s)
		{
			return Parse(s, false, true);
		}

		/// <summary>
		/// Reads input; a time without an offset is taken as local time when local is set, otherwise it
		/// keeps no offset. Text that is not a date is kept as it is when lenient, else refused.
		/// </summary>
		public static CalendarDate Parse(string input, bool local, bool lenient)
		{
			CalendarDate date = new CalendarDate();
			string trimmed = (input ?? "").Trim();
			DateTimeOffset parsed;
			DateTime plain;
			if (DateTime.TryParseExact(trimmed, Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out plain))
			{
				date.hasOffset = local;
				date.value = local ? new DateTimeOffset(plain) : new DateTimeOffset(plain, TimeSpan.Zero);
			}
			else if (DateTimeOffset.TryParse(trimmed, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
			{
				date.hasOffset = true;
				date.value = parsed;
			}
			else if (lenient)
			{
				date.text = input;
			}
			else
			{
				throw TableErrors.Create("DateException", "'{0}' is not a date.", input);
			}
			return date;
		}

		/// <summary>
		/// An empty format gives the full timestamp yyyy-MM-ddTHH:mm:ss with its offset when it has one.
		/// </summary>
		public string Format(string format)
		{
			if (text != null)
			{
				return text;
			}
			if (!ValueHelpers.IsEmpty(format))
			{
				return value.ToString(format, CultureInfo.InvariantCulture);
			}
			string result = value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
			if (hasOffset)
			{
				result += value.Offset == TimeSpan.Zero ? "Z" : value.ToString("zzz", CultureInfo.InvariantCulture);
			}
			return result;
		}

		public override string ToString()
		{
			return Format("");
		}
	}
}
