using System;

namespace rqo150v
{
	/// <summary>
	/// An item that shows its live attribute list.
	/// </summary>
	internal class tE : tu
	{
		public ll l()
		{
			return bz;
		}
	}
}
