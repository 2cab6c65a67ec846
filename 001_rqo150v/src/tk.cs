using System;

namespace rqo150v
{
	/// <summary>
	/// The named items a run shares (_query, _connection).
	/// </summary>
	internal class tk
	{
		private jn items = new jn();

		internal tE a(string name)
		{
			tE t = (tE)items.W(name);
			if (t == null)
			{
				t = new tE();
				items.g(name, t);
			}
			return t;
		}

		public ll Y(string name)
		{
			return a(name).l();
		}
	}
}
