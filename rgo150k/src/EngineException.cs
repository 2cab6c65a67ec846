using System;

namespace rgo150k
{
	/// <summary>
	/// Thrown by HttpTransport.SetProperty for a property name it does not know.
	/// </summary>
	internal class EngineException : Exception
	{
		public EngineException(string message) : base(message)
		{
		}
	}
}
