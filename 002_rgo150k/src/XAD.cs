using System;

namespace rgo150k
{
	/// <summary>
	/// Errors of the calendar and contact tables.
	/// </summary>
	internal static class XAD
	{
		public static Exception I(string title, string text, params object[] args)
		{
			return lY.L(null, title, text, args);
		}
	}
}
