using System.Collections;

namespace rgo150k
{
	/// <summary>
	/// A hashtable with the engine's short names for put, get, remove, count and key enumeration.
	/// </summary>
	internal class Yq : Hashtable
	{
		public void d(object key, object value)
		{
			this[key] = value;
		}

		public object g(object key)
		{
			return this[key];
		}

		public YO g()
		{
			return new YO(new ArrayList(Keys).GetEnumerator());
		}

		public void I(object key)
		{
			Remove(key);
		}

		public int L()
		{
			return Count;
		}
	}
}
