using System.IO;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// A growing buffer of bytes, read back as UTF-8 text.
	/// </summary>
	internal sealed class yul
	{
		private MemoryStream bytes = new MemoryStream();

		public void p(byte[] data)
		{
			bytes.Write(data, 0, data.Length);
		}

		public void V(byte[] data)
		{
			bytes.Write(data, 0, data.Length);
		}

		public void R(byte value)
		{
			bytes.WriteByte(value);
		}

		public string n()
		{
			return Encoding.UTF8.GetString(bytes.ToArray());
		}
	}
}
