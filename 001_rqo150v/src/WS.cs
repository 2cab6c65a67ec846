using System;

namespace rqo150v
{
	/// <summary>
	/// The language service of a run: its shared items by name.
	/// </summary>
	internal class WS
	{
		private tk items;

		public WS(tk items)
		{
			this.items = items;
		}

		public tu sd(string name)
		{
			return items.a(name);
		}
	}
}
