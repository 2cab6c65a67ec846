using System;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// A string buffer.
	/// </summary>
	internal class StringBuffer
	{
		private StringBuilder b;

		public StringBuffer()
		{
			b = new StringBuilder();
		}

		public StringBuffer(int capacity)
		{
			b = new StringBuilder(capacity);
		}

		public StringBuffer Append(string s)
		{
			b.Append(s);
			return this;
		}

		public StringBuffer Append(StringBuffer s)
		{
			b.Append(s.b.ToString());
			return this;
		}

		public int GetLength()
		{
			return b.Length;
		}

		public StringBuffer Insert(int index, string s)
		{
			b.Insert(index, s);
			return this;
		}

		public void SetLength(int length)
		{
			b.Length = length;
		}

		public override string ToString()
		{
			return b.ToString();
		}
	}
}
