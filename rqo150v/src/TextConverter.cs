using System;

namespace rqo150v
{
	/// <summary>
	/// Conversions of input text.
	/// </summary>
	internal static class TextConverter
	{
		public static bool IsTrue(string s)
		{
			if (s == null)
			{
				return false;
			}
			s = s.Trim().ToLowerInvariant();
			return s == "true" || s == "1" || s == "yes" || s == "on";
		}

		public static int ParseIntOrZero(string s)
		{
			int value;
			// Null, blank, non-numeric or out-of-range text all give 0.
			return int.TryParse((s ?? "").Trim(), out value) ? value : 0;
		}
	}
}
