using System;
using System.Globalization;

namespace rqo150v
{
	/// <summary>
	/// Helpers for input text.
	/// </summary>
	internal static class Hu
	{
		public static bool Fo(string s)
		{
			return s == null || s.Length == 0;
		}

		public static bool h(string s, bool def)
		{
			if (Fo(s))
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

		public static int n(string s, int def)
		{
			int r;
			return int.TryParse((s ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out r) ? r : def;
		}

		public static double B(string s, double def)
		{
			double r;
			return double.TryParse((s ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out r) ? r : def;
		}

		public static int FQ(string s)
		{
			return n(s, 0);
		}

		public static string FX(bool b)
		{
			return b ? "True" : "False";
		}

		// XML escape
		public static string Fn(string s)
		{
			if (s == null)
			{
				return null;
			}
			return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
		}

		// XML unescape
		public static string FT(string s)
		{
			if (s == null)
			{
				return null;
			}
			return s.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
		}

		public static string Qn(object o)
		{
			return o.GetType().Name;
		}

		public static string[] gT(string s, string separator)
		{
			return (s ?? "").Split(new string[] { separator }, StringSplitOptions.None);
		}

		public static string[] gM(string s, char separator)
		{
			return (s ?? "").Split(separator);
		}

		public static string a(string s, string oldValue, string newValue)
		{
			return s.Replace(oldValue, newValue);
		}

		// copies every attribute of src into dst; with append false a name's values replace dst's
		public static void W(tu src, tu dst, bool append)
		{
			foreach (string name in src.dq())
			{
				if (!append)
				{
					dst.dN(name);
				}
				for (int i = 0; i < src.ds(name); i++)
				{
					dst.dK(name + "#", src.db(name, i));
				}
			}
		}
	}
}
