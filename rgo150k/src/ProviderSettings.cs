using System.Data.CData.GoogleApps;

namespace rgo150k
{
	/// <summary>
	/// Provider settings: y gives a setting, or dflt when it is not set.
	/// </summary>
	internal class ProviderSettings
	{
		public static ProviderSettings Instance = new ProviderSettings();

		public string GetSetting(string name, string dflt)
		{
			string value = ProviderRuntime.ProviderConfig.Instance.GetSetting(name);
			return string.IsNullOrEmpty(value) ? dflt : value;
		}
	}
}
