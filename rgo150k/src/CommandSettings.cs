namespace rgo150k
{
	/// <summary>
	/// The command's settings: timeout in seconds (K/X), command type (p/K(int), a CommandTypeCode) and the
	/// connection object (G).
	/// </summary>
	internal class CommandSettings
	{
		private int timeout = 30;
		private int type = (int)CommandTypeCode.uA;
		internal ConnectionSettings Connection;

		public int GetTimeout()
		{
			return timeout;
		}

		public void SetTimeout(int value)
		{
			timeout = value;
		}

		public int GetCommandType()
		{
			return type;
		}

		public void SetCommandType(int value)
		{
			type = value;
		}

		public void SetConnection(ConnectionSettings connection)
		{
			Connection = connection;
		}
	}
}
