namespace rgo150k
{
	/// <summary>
	/// Errors of the HTTP transports.
	/// </summary>
	internal static class XTu
	{
		public static rb g(string title, string text, params object[] args)
		{
			return lY.L(null, title, text, args);
		}
	}
}
