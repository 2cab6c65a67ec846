using System;

namespace rgo150k
{
	/// <summary>
	/// Errors of the calendar and contact tables.
	/// </summary>
	internal static class TableErrors
	{
		public static Exception Create(string title, string text, params object[] args)
		{
			return ErrorBuilder.Create(null, title, text, args);
		}
	}
}
