using System.Data.CData.GoogleApps;

namespace rgo150k
{
	internal static class vS
	{
		public static string d(string format, params object[] args)
		{
			return ProviderRuntime.Strings.Format(format, args);
		}
	}
}
