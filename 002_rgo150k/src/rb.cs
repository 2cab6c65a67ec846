using System;

namespace rgo150k
{
	/// <summary>
	/// An error with a title (the kind of failure) and a message; P() gives the message alone.
	/// </summary>
	internal class rb : Exception
	{
		private string message;

		public rb(string title, string message) : base(title + ": " + message)
		{
			this.message = message;
		}

		public string P()
		{
			return message;
		}
	}
}
