namespace rqo150v
{
	/// <summary>
	/// The company component: reads the company (FBW) and gives its name and address.
	/// </summary>
	internal sealed class yWl
	{
		internal FBW entity = new FBW(null, null);

		/// <summary>
		/// "Name=value" settings.
		/// </summary>
		public string e(string setting)
		{
			return entity.KH(new yDH(setting));
		}

		/// <summary>
		/// The settings of a connection string ("Name=value;...").
		/// </summary>
		public void n(string connection)
		{
			foreach (string setting in connection.Split(';'))
			{
				if (setting.Trim().Length > 0)
				{
					e(setting.Trim());
				}
			}
		}

		/// <summary>
		/// Reads the company.
		/// </summary>
		public void VV()
		{
			entity.l();
		}

		public string g()
		{
			return entity.B();
		}

		public string sJ()
		{
			return entity.Y();
		}
	}
}
