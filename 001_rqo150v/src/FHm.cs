using System;

namespace rqo150v
{
	/// <summary>
	/// An error of the request components, with its code.
	/// </summary>
	internal class FHm : Exception
	{
		private int code;

		public FHm(int code, string message) : base(message)
		{
			this.code = code;
		}

		public int S()
		{
			return code;
		}
	}
}
