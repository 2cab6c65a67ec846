using System;
using System.IO;

namespace rqo150v
{
	/// <summary>
	/// A log written to a file.
	/// </summary>
	internal class iA
	{
		private string path;

		private iA(string path)
		{
			this.path = path;
		}

		public static iA p(string path)
		{
			return new iA(path);
		}

		public void c(int level, string text)
		{
			lock (typeof(iA))
			{
				File.AppendAllText(path, text);
			}
		}
	}
}
