namespace rgo150k
{
	/// <summary>
	/// Errors of the HTTP transports.
	/// </summary>
	internal static class TransportErrors
	{
		public static OperationException Create(string title, string text, params object[] args)
		{
			return ErrorBuilder.Create(null, title, text, args);
		}
	}
}
