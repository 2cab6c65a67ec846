using System;

namespace rgo150k
{
	internal class lp : Exception
	{
		public lp(string message) : base(message)
		{
		}
	}
}
