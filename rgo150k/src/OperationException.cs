using System;

namespace rgo150k
{
	/// <summary>
	/// An error with a title (the kind of failure) and a message; P() gives the message alone.
	/// </summary>
	internal class OperationException : Exception
	{
		private string message;

		public OperationException(string title, string message) : base(title + ": " + message)
		{
			this.message = message;
		}

		public string Detail()
		{
			return message;
		}
	}
}
