using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Data.CData.GoogleApps;

namespace rgo150k
{
	/// <summary>
	/// Value helpers of the operations: emptiness, defaults, number and boolean parsing, encodings,
	/// splitting and copying maps.
	/// </summary>
	internal static class lM
	{
		public static bool ml(string s)
		{
			return string.IsNullOrEmpty(s);
		}

		public static string aa(string s, string dflt)
		{
			return ml(s) ? dflt : s;
		}

		/// <summary>
		/// TRUE, YES, ON and 1 (any case) are true, other text is false; empty text gives dflt.
		/// </summary>
		public static bool C(string s, bool dflt)
		{
			if (ml(s))
			{
				return dflt;
			}
			switch (s.Trim().ToLowerInvariant())
			{
				case "true":
				case "yes":
				case "on":
				case "1":
					return true;
				default:
					return false;
			}
		}

		public static int mG(string s)
		{
			return L(s, 0);
		}

		public static int L(string s, int dflt)
		{
			int value;
			return (!ml(s) && int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) ? value : dflt;
		}

		/// <summary>
		/// The integer value of an item input; text that is not a number is an error of the module.
		/// </summary>
		public static int u(ru item, string name, string module)
		{
			string s = item.EU(name);
			int value;
			if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				throw new rb(module + " Exception", "The input '" + name + "' must be an integer: '" + s + "'.");
			}
			return value;
		}

		public static string mC(string s)
		{
			return Uri.EscapeDataString(s ?? "");
		}

		public static string mN(int value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public static string mX(long value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public static string mV(bool value)
		{
			return value ? "TRUE" : "FALSE";
		}

		public static string UX(byte[] data)
		{
			return Encoding.UTF8.GetString(data);
		}

		public static string UK(byte[] data)
		{
			return Convert.ToBase64String(data);
		}

		public static byte[] Uj(string s)
		{
			return Convert.FromBase64String(s);
		}

		public static string A(string s, string find, string replacement)
		{
			return s == null ? null : s.Replace(find, replacement);
		}

		public static string[] J(string s, bool trim, string separator)
		{
			if (s == null)
			{
				return new string[0];
			}
			return new List<string>(ProviderRuntime.StringUtil.Split(s, trim, separator)).ToArray();
		}

		/// <summary>
		/// Copies every value of source into target; with overwrite false, names target already
		/// has keep their values.
		/// </summary>
		public static void e(SM source, SM target, bool overwrite)
		{
			foreach (string name in source.kb())
			{
				if (target.kE(name) > 0)
				{
					if (!overwrite)
					{
						continue;
					}
					target.kN(name, null);
				}
				for (int i = 0; i < source.kE(name); i++)
				{
					target.D(name, source.ko(name, i), i);
				}
			}
		}

		/// <summary>
		/// Adds the connection values that target does not already have.
		/// </summary>
		public static void ad(SM target, SM connection)
		{
			e(connection, target, false);
		}

		public static string B(string path)
		{
			return File.ReadAllText(path);
		}
	}
}
