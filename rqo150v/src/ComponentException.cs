using System;

namespace rqo150v
{
	/// <summary>
	/// An error of the request components, with its code.
	/// </summary>
	internal class ComponentException : Exception
	{
		private int code;

		public ComponentException(int code, string message) : base(message)
		{
			this.code = code;
		}

		public int Code()
		{
			return code;
		}
	}
}
