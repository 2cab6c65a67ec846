using System;
using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// A list.
	/// </summary>
	internal class UntypedList : ArrayList
	{
		public int Size()
		{
			return Count;
		}

		public object Get(int i)
		{
			return this[i];
		}

		public object ItemAt(int i)
		{
			return this[i];
		}

		public void RemoveItemAt(int i)
		{
			RemoveAt(i);
		}
	}
}
