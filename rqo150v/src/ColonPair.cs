namespace rqo150v
{
	/// <summary>
	/// Splits "name: value" (a header, or "user:password") at the first colon.
	/// </summary>
	internal static class ColonPair
	{
		public static string NamePart(string text)
		{
			int at = text.IndexOf(':');
			return at < 0 ? text : text.Substring(0, at);
		}

		// the value, without the blanks after the colon; "" when there is no colon
		public static string ValuePart(string text)
		{
			int at = text.IndexOf(':');
			return at < 0 ? "" : text.Substring(at + 1).TrimStart(' ', '\t');
		}
	}
}
