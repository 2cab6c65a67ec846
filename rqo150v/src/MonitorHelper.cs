using System.Threading;

namespace rqo150v
{
	internal static class MonitorHelper
	{
		// wakes every thread waiting on the lock
		public static void PulseAll(object lockObject)
		{
			Monitor.PulseAll(lockObject);
		}
	}
}
