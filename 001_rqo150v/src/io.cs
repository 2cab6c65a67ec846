using System;
using System.Globalization;

namespace rqo150v
{
	/// <summary>
	/// A date read from input text.
	/// </summary>
	internal class io
	{
		private static readonly string[] formats = new string[] { "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ssK", "yyyy-MM-dd HH:mm:ss", "MM-dd-yy", "MM-dd-yyyy", "MM/dd/yyyy", "MM/dd/yy", "M/d/yyyy" };
		private DateTime d;

		public static io Y(string s)
		{
			return new io().J(s);
		}

		public io J(string s)
		{
			DateTime r;
			s = (s ?? "").Trim();
			if (!DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out r))
			{
				r = DateTime.Parse(s, CultureInfo.InvariantCulture);
			}
			io x = new io();
			x.d = r;
			return x;
		}

		// "" gives the date with its time of day
		public string bY(string format)
		{
			return d.ToString(format == "" ? "yyyy-MM-ddTHH:mm:ss" : format, CultureInfo.InvariantCulture);
		}
	}
}
