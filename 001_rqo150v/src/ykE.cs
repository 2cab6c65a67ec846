using System.ComponentModel;
using System.Runtime.InteropServices;

namespace rqo150v
{
	internal static class ykE
	{
		// the message of the last Windows error of a platform call
		public static string X()
		{
			return new Win32Exception(Marshal.GetLastWin32Error()).Message;
		}
	}
}
