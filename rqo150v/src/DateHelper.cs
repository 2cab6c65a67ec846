using System;
using System.Globalization;

namespace rqo150v
{
	internal static class DateHelper
	{
		/// <summary>
		/// Invariant culture keeps the text the same on any machine locale.
		/// </summary>
		public static string Format(DateTime time, string format)
		{
			return time.ToString(format, CultureInfo.InvariantCulture);
		}
	}
}
