using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// A list of objects: the lines of a collection, parsed nodes, search results.
	/// </summary>
	internal class yFR : ArrayList
	{
		public void h(object value)
		{
			Add(value);
		}

		public int D()
		{
			return Count;
		}

		public object Q(int index)
		{
			return this[index];
		}

		public object i(int index)
		{
			return this[index];
		}

		public void J(object value, int index)
		{
			this[index] = value;
		}

		public void O(int index)
		{
			RemoveAt(index);
		}

		/// <summary>
		/// The last element.
		/// </summary>
		public object Y()
		{
			return this[Count - 1];
		}
	}
}
