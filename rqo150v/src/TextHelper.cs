using System;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// String helpers.
	/// </summary>
	internal static class TextHelper
	{
		public static bool EqualsIgnoreCase(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The rest of the string from the start index on.
		/// </summary>
		public static string Rest(string value, int start)
		{
			return start >= value.Length ? "" : value.Substring(start);
		}

		/// <summary>
		/// The part from start up to, not including, end.
		/// </summary>
		public static string Slice(string value, int start, int end)
		{
			end = Math.Min(end, value.Length);
			return end <= start ? "" : value.Substring(start, end - start);
		}

		public static string[] Split(string value, string separator)
		{
			return value.Split(new string[] { separator }, StringSplitOptions.None);
		}

		public static byte[] ToUtf8(string value)
		{
			return Encoding.UTF8.GetBytes(value);
		}

		public static string FromUtf8(byte[] data)
		{
			return Encoding.UTF8.GetString(data);
		}

		public static string DecodeUtf8(byte[] data)
		{
			return Encoding.UTF8.GetString(data);
		}

		/// <summary>
		/// Text read with its XML escapes (kind 9) with the escapes turned back into characters.
		/// </summary>
		public static byte[] UnescapeXml(int kind, byte[] data)
		{
			return ToUtf8(XmlPathDocument.Unescape(DecodeUtf8(data)));
		}

		/// <summary>
		/// Decodes base64 text given as bytes.
		/// </summary>
		public static byte[] FromBase64(byte[] data)
		{
			return Convert.FromBase64String(Encoding.ASCII.GetString(data));
		}
	}
}
