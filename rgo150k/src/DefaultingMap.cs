using System.Collections.Generic;

namespace rgo150k
{
	/// <summary>
	/// A map whose lookup of a missing key gives the default value (null) instead of throwing.
	/// </summary>
	internal class DefaultingMap<K, V>
	{
		private Dictionary<K, V> entries = new Dictionary<K, V>();

		public void Put(K key, V value)
		{
			entries[key] = value;
		}

		public V Get(K key)
		{
			V value;
			entries.TryGetValue(key, out value);
			return value;
		}
	}
}
