using System;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// A list.
	/// </summary>
	internal class ju : ArrayList
	{
		public int S()
		{
			return Count;
		}

		public object U(int i)
		{
			return this[i];
		}

		public object h(int i)
		{
			return this[i];
		}

		public void R(int i)
		{
			RemoveAt(i);
		}
	}
}
