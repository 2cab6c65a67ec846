using System.ComponentModel;
using System.Runtime.InteropServices;

namespace rqo150v
{
	internal static class Win32Error
	{
		// the message of the last Windows error of a platform call
		public static string LastErrorMessage()
		{
			return new Win32Exception(Marshal.GetLastWin32Error()).Message;
		}
	}
}
