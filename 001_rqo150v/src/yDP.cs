using System.Threading;

namespace rqo150v
{
	internal static class yDP
	{
		// wakes every thread waiting on the lock
		public static void m(object lockObject)
		{
			Monitor.PulseAll(lockObject);
		}
	}
}
