using System;

namespace rqo150v
{
	/// <summary>
	/// A generic map.
	/// </summary>
	internal class jl<K, V> : System.Collections.Generic.Dictionary<K, V>
	{
	}
}
