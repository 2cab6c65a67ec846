namespace rgo150k
{
	/// <summary>
	/// The command's settings: timeout in seconds (K/X), command type (p/K(int), a yXv) and the
	/// connection object (G).
	/// </summary>
	internal class XH
	{
		private int timeout = 30;
		private int type = (int)yXv.uA;
		internal Xu Connection;

		public int K()
		{
			return timeout;
		}

		public void X(int value)
		{
			timeout = value;
		}

		public int p()
		{
			return type;
		}

		public void K(int value)
		{
			type = value;
		}

		public void G(Xu connection)
		{
			Connection = connection;
		}
	}
}
