namespace rqo150v
{
	/// <summary>
	/// An application the connector accepts: its name, password, connection string and kind (1 =
	/// the name and password are a Windows logon).
	/// </summary>
	internal class ConnectorApplication
	{
		private string name;
		private string password;
		private string connectionString;
		private int kind;

		public ConnectorApplication(string name, string password, string connectionString, int kind)
		{
			this.name = name;
			this.password = password;
			this.connectionString = connectionString;
			this.kind = kind;
		}

		public string Name()
		{
			return name;
		}

		public string Password()
		{
			return password;
		}

		public string ConnectionString()
		{
			return connectionString;
		}

		public int Kind()
		{
			return kind;
		}
	}
}
