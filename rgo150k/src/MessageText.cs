using System.Data.CData.GoogleApps;

namespace rgo150k
{
	internal static class MessageText
	{
		/// <summary>
		/// Single entry point that hands all message formatting to ProviderRuntime.Strings.Format.
		/// </summary>
		public static string Format(string format, params object[] args)
		{
			return ProviderRuntime.Strings.Format(format, args);
		}
	}
}
