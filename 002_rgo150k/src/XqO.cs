using System.Data.CData.GoogleApps;

namespace rgo150k
{
	/// <summary>
	/// Provider settings: y gives a setting, or dflt when it is not set.
	/// </summary>
	internal class XqO
	{
		public static XqO o = new XqO();

		public string y(string name, string dflt)
		{
			string value = ProviderRuntime.ProviderConfig.Instance.GetSetting(name);
			return string.IsNullOrEmpty(value) ? dflt : value;
		}
	}
}
