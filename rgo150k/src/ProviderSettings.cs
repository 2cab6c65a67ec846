using System.Data.CData.GoogleApps;

namespace rgo150k
{
	/// <summary>
	/// Provider settings: GetSetting gives a setting, or defaultValue when it is not set.
	/// </summary>
	internal class ProviderSettings
	{
		public static ProviderSettings Instance = new ProviderSettings();

		public string GetSetting(string name, string defaultValue)
		{
			string value = ProviderRuntime.ProviderConfig.Instance.GetSetting(name);
			return string.IsNullOrEmpty(value) ? defaultValue : value;
		}
	}
}
