namespace rqo150v
{
	/// <summary>
	/// Splits "name: value" (a header, or "user:password") at the first colon.
	/// </summary>
	internal static class ColonPair
	{
		public static string NamePart(string text)
		{
			int colon = text.IndexOf(':');
			return colon < 0 ? text : text.Substring(0, colon);
		}

		// the value, without the blanks after the colon; "" when there is no colon
		public static string ValuePart(string text)
		{
			int colon = text.IndexOf(':');
			return colon < 0 ? "" : text.Substring(colon + 1).TrimStart(' ', '\t');
		}
	}
}
