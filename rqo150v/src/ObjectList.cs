using System.Collections;

namespace rqo150v
{
	/// <summary>
	/// A list of objects: the lines of a collection, parsed nodes, search results.
	/// </summary>
	internal class ObjectList : ArrayList
	{
		public void Append(object value)
		{
			Add(value);
		}

		public int Size()
		{
			return Count;
		}

		public object Get(int index)
		{
			return this[index];
		}

		public object ItemAt(int index)
		{
			return this[index];
		}

		public void Set(object value, int index)
		{
			this[index] = value;
		}

		public void RemoveItemAt(int index)
		{
			RemoveAt(index);
		}

		/// <summary>
		/// The last element.
		/// </summary>
		public object LastItem()
		{
			return this[Count - 1];
		}
	}
}
