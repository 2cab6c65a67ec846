using System;

namespace rqo150v
{
	/// <summary>
	/// The language service as the search operation names it.
	/// </summary>
	internal class WX : WS
	{
		public WX(tk items) : base(items)
		{
		}
	}
}
