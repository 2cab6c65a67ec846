using System;
using System.IO;

namespace rqo150v
{
	/// <summary>
	/// A log written to a file.
	/// </summary>
	internal class FileLog
	{
		private string path;

		private FileLog(string path)
		{
			this.path = path;
		}

		public static FileLog Open(string path)
		{
			return new FileLog(path);
		}

		public void Write(int level, string text)
		{
			lock (typeof(FileLog))
			{
				File.AppendAllText(path, text);
			}
		}
	}
}
