using System;
using System.Collections.Generic;
using System.Data.CData.GoogleApps;

namespace rgo150k
{
	/// <summary>
	/// Provider errors: A with a message, x with the message its code stands for.
	/// </summary>
	internal static class vvH
	{
		private static Dictionary<int, string> messages = new Dictionary<int, string>
		{
			{ 240, "The command has no connection: set its Connection before executing it." },
			{ 402, "No valid license was found: the provider cannot run statements." },
		};

		public static Exception Create(int code, string message)
		{
			return new GoogleAppsException(code, message);
		}

		public static Exception x(int code)
		{
			return new GoogleAppsException(code, messages[code]);
		}
	}
}
