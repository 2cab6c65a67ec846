using System;
using System.Globalization;

namespace rqo150v
{
	/// <summary>
	/// Helpers for input text.
	/// </summary>
	internal static class InputHelper
	{
		public static bool IsEmpty(string s)
		{
			return s == null || s.Length == 0;
		}

		public static bool ParseBool(string s, bool def)
		{
			if (IsEmpty(s))
			{
				return def;
			}
			s = s.Trim().ToLowerInvariant();
			if (s == "true" || s == "1" || s == "yes" || s == "on")
			{
				return true;
			}
			if (s == "false" || s == "0" || s == "no" || s == "off")
			{
				return false;
			}
			return def;
		}

		public static int ParseInt(string s, int def)
		{
			int r;
			return int.TryParse((s ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : def;
		}

		public static double ParseDouble(string s, double def)
		{
			double r;
			return double.TryParse((s ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : def;
		}

		public static int ParseIntOrZero(string s)
		{
			return ParseInt(s, 0);
		}

		public static string FormatBool(bool b)
		{
			return b ? "True" : "False";
		}

		// XML escape
		public static string XmlEscape(string s)
		{
			if (s == null)
			{
				return null;
			}
			return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
		}

		// XML unescape
		public static string XmlUnescape(string s)
		{
			if (s == null)
			{
				return null;
			}
			return s.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
		}

		public static string TypeName(object o)
		{
			return o.GetType().Name;
		}

		public static string[] Split(string s, string separator)
		{
			return (s ?? "").Split(new string[] { separator }, StringSplitOptions.None);
		}

		public static string[] SplitAtChar(string s, char separator)
		{
			return (s ?? "").Split(separator);
		}

		public static string Replace(string s, string oldValue, string newValue)
		{
			return s.Replace(oldValue, newValue);
		}

		// copies every attribute of src into dst; with append false a name's values replace dst's
		public static void CopyAttributes(AttributeItem src, AttributeItem dst, bool append)
		{
			foreach (string name in src.GetNames())
			{
				if (!append)
				{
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
