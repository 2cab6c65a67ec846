using System;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// String helpers.
	/// </summary>
	internal static class yDX
	{
		public static bool YN(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The rest of the string from the start index on.
		/// </summary>
		public static string YY(string value, int start)
		{
			return start >= value.Length ? "" : value.Substring(start);
		}

		/// <summary>
		/// The part from start up to, not including, end.
		/// </summary>
		public static string f(string value, int start, int end)
		{
			end = Math.Min(end, value.Length);
			return end <= start ? "" : value.Substring(start, end - start);
		}

		public static string[] t(string value, string separator)
		{
			return value.Split(new string[] { separator }, StringSplitOptions.None);
		}

		public static byte[] AH(string value)
		{
			return Encoding.UTF8.GetBytes(value);
		}

		public static string Ap(byte[] data)
		{
			return Encoding.UTF8.GetString(data);
		}

		public static string Ao(byte[] data)
		{
			return Encoding.UTF8.GetString(data);
		}

		/// <summary>
		/// Text read with its XML escapes (kind 9) with the escapes turned back into characters.
		/// </summary>
		public static byte[] Y(int kind, byte[] data)
		{
			return AH(FHg.Q(Ao(data)));
		}

		/// <summary>
		/// Decodes base64 text given as bytes.
		/// </summary>
		public static byte[] U(byte[] data)
		{
			return Convert.FromBase64String(Encoding.ASCII.GetString(data));
		}
	}
}
