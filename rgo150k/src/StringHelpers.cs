namespace rgo150k
{
	/// <summary>
	/// String helpers: y takes the text from start up to (not including) end, Q from start to the
	/// end, K compares ignoring case.
	/// </summary>
	internal static class StringHelpers
	{
		public static string Slice(string s, int start, int end)
		{
			return s.Substring(start, end - start);
		}

		public static string Rest(string s, int start)
		{
			return s.Substring(start);
		}

		public static bool EqualsIgnoreCase(string first, string second)
		{
			return string.Equals(first, second, System.StringComparison.OrdinalIgnoreCase);
		}
	}
}
