using System;

namespace rqo150v
{
	/// <summary>
	/// String helpers.
	/// </summary>
	internal static class jz
	{
		// substring from begin up to (not including) end
		public static string i(string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}

		public static string S(string s, int begin)
		{
			return s.Substring(begin);
		}

		public static string[] e(string s, string separator)
		{
			return s.Split(new string[] { separator }, StringSplitOptions.None);
		}
	}
}
