using System;
using System.Globalization;

namespace rqo150v
{
	/// <summary>
	/// Helpers for input text.
	/// </summary>
	internal static class InputHelper
	{
		/// <summary>
		/// Whitespace is not empty: " " returns false.
		/// </summary>
		public static bool IsEmpty(string s)
		{
			return s == null || s.Length == 0;
		}

		public static bool ParseBool(string s, bool defaultValue)
		{
			if (IsEmpty(s))
			{
				return defaultValue;
			}
			// Unrecognized text such as "maybe" returns defaultValue, just like empty text.
			s = s.Trim().ToLowerInvariant();
			if (s == "true" || s == "1" || s == "yes" || s == "on")
			{
				return true;
			}
			if (s == "false" || s == "0" || s == "no" || s == "off")
			{
				return false;
			}
			return defaultValue;
		}

		public static int ParseInt(string s, int defaultValue)
		{
			int value;
			// Overflow and non-integers give defaultValue: "99999999999" and "1.5" both do.
			return int.TryParse((s ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static double ParseDouble(string s, double defaultValue)
		{
			double value;
			return double.TryParse((s ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static int ParseIntOrZero(string s)
		{
			return ParseInt(s, 0);
		}

		public static string FormatBool(bool value)
		{
			return value ? "True" : "False";
		}

		// XML escape
		public static string XmlEscape(string s)
		{
			if (s == null)
			{
				return null;
			}
			// & is replaced first so the entities added after it are not escaped a second time.
			return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
		}

		// XML unescape
		public static string XmlUnescape(string s)
		{
			if (s == null)
			{
				return null;
			}
			// &amp; is undone last, so "&amp;lt;" becomes "&lt;" and not "<".
			return s.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
		}

		public static string TypeName(object instance)
		{
			return instance.GetType().Name;
		}

		public static string[] Split(string s, string separator)
		{
			// Empty entries are kept: "a||b" gives three parts. Null gives one empty part.
			return (s ?? "").Split(new string[] { separator }, StringSplitOptions.None);
		}

		public static string[] SplitAtChar(string s, char separator)
		{
			return (s ?? "").Split(separator);
		}

		public static string Replace(string s, string oldValue, string newValue)
		{
			// Throws on a null s, unlike the helpers above.
			return s.Replace(oldValue, newValue);
		}

		// copies every attribute of src into dst; with append false a name's values replace dst's
		public static void CopyAttributes(AttributeItem src, AttributeItem dst, bool append)
		{
			foreach (string name in src.GetNames())
			{
				if (!append)
				{
					// With append false, dst's values for the name are removed before src's values
					// are added.
					dst.Remove(name);
				}
				for (int i = 0; i < src.CountValues(name); i++)
				{
					dst.SetValue(name + "#", src.GetValueAt(name, i));
				}
			}
		}
	}
}
