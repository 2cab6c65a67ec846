namespace rqo150v
{
	/// <summary>
	/// An application the connector accepts: its name, password, connection string and kind (1 =
	/// the name and password are a Windows logon).
	/// </summary>
	internal class FPl
	{
		private string a;
		private string b;
		private string c;
		private int d;

		public FPl(string name, string password, string connectionString, int kind)
		{
			a = name;
			b = password;
			c = connectionString;
			d = kind;
		}

		public string O()
		{
			return a;
		}

		public string t()
		{
			return b;
		}

		public string U()
		{
			return c;
		}

		public int W()
		{
			return d;
		}
	}
}
