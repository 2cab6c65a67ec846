namespace rqo150v
{
	/// <summary>
	/// The company component: reads the company (QBCompanyInfo) and gives its name and address.
	/// </summary>
	internal sealed class CompanyComponent
	{
		internal QBCompanyInfo entity = new QBCompanyInfo(null, null);

		/// <summary>
		/// "Name=value" settings.
		/// </summary>
		public string Config(string setting)
		{
			return entity.HandleSetting(new ConfigSetting(setting));
		}

		/// <summary>
		/// The settings of a connection string ("Name=value;...").
		/// </summary>
		public void ApplyConnectionString(string connection)
		{
			foreach (string setting in connection.Split(';'))
			{
				if (setting.Trim().Length > 0)
				{
					Config(setting.Trim());
				}
			}
		}

		/// <summary>
		/// Reads the company.
		/// </summary>
		public void ReadCompany()
		{
			entity.Query();
		}

		public string CompanyName()
		{
			return entity.CompanyName();
		}

		public string Address()
		{
			return entity.Address();
		}
	}
}
