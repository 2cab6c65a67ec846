using System;
using System.Globalization;

namespace rqo150v
{
	internal static class yFB
	{
		public static string t(DateTime time, string format)
		{
			return time.ToString(format, CultureInfo.InvariantCulture);
		}
	}
}
