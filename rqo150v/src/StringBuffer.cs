using System;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// A string buffer.
	/// </summary>
	internal class StringBuffer
	{
		private StringBuilder text;

		public StringBuffer()
		{
			text = new StringBuilder();
		}

		public StringBuffer(int capacity)
		{
			text = new StringBuilder(capacity);
		}

		public StringBuffer Append(string s)
		{
			text.Append(s);
			return this;
		}

		public StringBuffer Append(StringBuffer s)
		{
			text.Append(s.text.ToString());
			return this;
		}

		public int GetLength()
		{
			return text.Length;
		}

		public StringBuffer Insert(int index, string s)
		{
			// StringBuilder.Insert throws ArgumentOutOfRangeException when index is below zero or
			// above the current length.
			text.Insert(index, s);
			return this;
		}

		public void SetLength(int length)
		{
			// A shorter length cuts the text; a longer one pads it with '\0' characters.
			text.Length = length;
		}

		public override string ToString()
		{
			return text.ToString();
		}
	}
}
