using System;
using System.Text;

namespace rqo150v
{
	/// <summary>
	/// A string buffer.
	/// </summary>
	internal class RD
	{
		private StringBuilder b;

		public RD()
		{
			b = new StringBuilder();
		}

		public RD(int capacity)
		{
			b = new StringBuilder(capacity);
		}

		public RD du(string s)
		{
			b.Append(s);
			return this;
		}

		public RD du(RD s)
		{
			b.Append(s.b.ToString());
			return this;
		}

		public int O()
		{
			return b.Length;
		}

		public RD U(int index, string s)
		{
			b.Insert(index, s);
			return this;
		}

		public void V(int length)
		{
			b.Length = length;
		}

		public override string ToString()
		{
			return b.ToString();
		}
	}
}
