using System;

namespace rqo150v
{
	/// <summary>
	/// The error an operation raises.
	/// </summary>
	internal class Hk : Exception
	{
		public Hk(string message) : base(message)
		{
		}

		public Hk(Exception inner) : base(inner.Message, inner)
		{
		}
	}
}
