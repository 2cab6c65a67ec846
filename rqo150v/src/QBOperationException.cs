using System;

namespace rqo150v
{
	/// <summary>
	/// The error an operation raises.
	/// </summary>
	internal class QBOperationException : Exception
	{
		public QBOperationException(string message) : base(message)
		{
		}

		public QBOperationException(Exception inner) : base(inner.Message, inner)
		{
		}
	}
}
