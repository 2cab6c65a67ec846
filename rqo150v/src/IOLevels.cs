using System;

namespace rqo150v
{
	/// <summary>
	/// Levels of the log.
	/// </summary>
	internal static class IOLevels
	{
		public const int QBXML = 2;
	}
}
