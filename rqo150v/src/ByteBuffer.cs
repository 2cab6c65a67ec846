using System.IO;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// A growing buffer of bytes, read back as UTF-8 text.
	/// </summary>
	internal sealed class ByteBuffer
	{
		private MemoryStream bytes = new MemoryStream();

		public void Write(byte[] data)
		{
			bytes.Write(data, 0, data.Length);
		}

		public void Append(byte[] data)
		{
			bytes.Write(data, 0, data.Length);
		}

		public void AppendByte(byte value)
		{
			bytes.WriteByte(value);
		}

		public string ToText()
		{
			return Encoding.UTF8.GetString(bytes.ToArray());
		}
	}
}
