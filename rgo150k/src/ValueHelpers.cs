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
	internal static class ValueHelpers
	{
		public static bool IsEmpty(string s)
		{
			return string.IsNullOrEmpty(s);
		}

		public static string DefaultIfEmpty(string s, string defaultValue)
		{
			return IsEmpty(s) ? defaultValue : s;
		}

		/// <summary>
		/// TRUE, YES, ON and 1 (any case) are true, other text is false; empty text gives defaultValue.
		/// </summary>
		public static bool ToBool(string s, bool defaultValue)
		{
			if (IsEmpty(s))
			{
				return defaultValue;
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

		public static int ToInt(string s)
		{
			return ToIntOrDefault(s, 0);
		}

		public static int ToIntOrDefault(string s, int defaultValue)
		{
			int value;
			return (!IsEmpty(s) && int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) ? value : defaultValue;
		}

		/// <summary>
		/// The integer value of an item input; text that is not a number is an error of the module.
		/// </summary>
		public static int GetIntInput(ScriptItem item, string name, string module)
		{
			string text = item.GetInput(name);
			int value;
			if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			{
				throw new OperationException(module + " Exception", "The input '" + name + "' must be an integer: '" + text + "'.");
			}
			return value;
		}

		public static string UrlEncode(string s)
		{
			return Uri.EscapeDataString(s ?? "");
		}

		public static string FormatInt(int value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public static string FormatLong(long value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public static string FormatBool(bool value)
		{
			return value ? "TRUE" : "FALSE";
		}

		public static string DecodeUtf8(byte[] data)
		{
			return Encoding.UTF8.GetString(data);
		}

		public static string ToBase64(byte[] data)
		{
			return Convert.ToBase64String(data);
		}

		public static byte[] FromBase64(string s)
		{
			return Convert.FromBase64String(s);
		}

		public static string Replace(string s, string find, string replacement)
		{
			return s == null ? null : s.Replace(find, replacement);
		}

		public static string[] Split(string s, bool trim, string separator)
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
		public static void Copy(AttributeMap source, AttributeMap target, bool overwrite)
		{
			foreach (string name in source.Names())
			{
				if (target.Count(name) > 0)
				{
					if (!overwrite)
					{
						continue;
					}
					target.Set(name, null);
				}
				for (int i = 0; i < source.Count(name); i++)
				{
					target.SetAt(name, source.GetAt(name, i), i);
				}
			}
		}

		/// <summary>
		/// Adds the connection values that target does not already have.
		/// </summary>
		public static void AddConnectionValues(AttributeMap target, AttributeMap connection)
		{
			Copy(connection, target, false);
		}

		public static string ReadFile(string path)
		{
			return File.ReadAllText(path);
		}
	}
}
