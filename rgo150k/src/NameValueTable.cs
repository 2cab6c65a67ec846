using System.Collections;

namespace rgo150k
{
	/// <summary>
	/// A hashtable with the engine's short names for put, get, remove, count and key enumeration.
	/// </summary>
	internal class NameValueTable : Hashtable
	{
		public void Put(object key, object value)
		{
			this[key] = value;
		}

		public object Get(object key)
		{
			return this[key];
		}

		public KeyEnumerator EnumerateKeys()
		{
			return new KeyEnumerator(new ArrayList(Keys).GetEnumerator());
		}

		public void Delete(object key)
		{
			Remove(key);
		}

		public int Size()
		{
			return Count;
		}
	}
}
