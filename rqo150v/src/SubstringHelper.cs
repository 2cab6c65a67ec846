using System;

namespace rqo150v
{
	/// <summary>
	/// String helpers.
	/// </summary>
	internal static class SubstringHelper
	{
		// substring from begin up to (not including) end
		public static string Between(string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}

		public static string From(string s, int begin)
		{
			return s.Substring(begin);
		}

		public static string[] Split(string s, string separator)
		{
			return s.Split(new string[] { separator }, StringSplitOptions.None);
		}
	}
}
